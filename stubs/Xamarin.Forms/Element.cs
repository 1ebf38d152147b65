// Stand-in for Xamarin.Forms: the element tree (parents, children, names) and the base of every visual.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public abstract class Element : BindableObject
    {
        Element parent;
        internal Dictionary<string, object> NameScope;

        public string StyleId { get; set; }
        public Guid Id { get; } = Guid.NewGuid();

        public Element Parent
        {
            get => parent;
            set
            {
                if (parent == value) return;
                parent = value;
                if (parent != null && !ContextSetExplicitly) SetInheritedContext(parent.BindingContext);
                OnParentSet();
                OnPropertyChanged(nameof(Parent));
            }
        }

        protected virtual void OnParentSet() { }

        /// <summary>The elements below this one: content, children, toolbar items, pages.</summary>
        public virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

        internal override IEnumerable<BindableObject> InheritingChildren() => LogicalChildren;

        public T FindByName<T>(string name) => (T)FindByName(name);

        /// <summary>
        /// With no name scope anywhere up the parent chain this gives null, unlike Xamarin.Forms,
        /// which throws InvalidOperationException.
        /// </summary>
        public object FindByName(string name)
        {
            for (Element e = this; e != null; e = e.Parent)
                if (e.NameScope != null && e.NameScope.TryGetValue(name, out var found)) return found;
            return null;
        }

        internal void Adopt(Element child) { if (child != null) child.Parent = this; }
    }

    /// <summary>A list of children that sets each child's parent.</summary>
    public class ElementCollection<T> : ObservableCollection<T> where T : Element
    {
        readonly Element owner;
        public ElementCollection(Element owner) { this.owner = owner; }
        /// <summary>
        /// Removing or clearing items leaves each old child's Parent set, unlike Xamarin.Forms
        /// layouts, which set a removed child's Parent to null.
        /// </summary>
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); owner.Adopt(item); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); owner.Adopt(item); }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1.0);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1.0);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1.0);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        /// <summary>
        /// Width and Height echo the size requests, which stay -1 unless set; in Xamarin.Forms they
        /// are the laid-out size.
        /// </summary>
        public double Width => WidthRequest;
        public double Height => HeightRequest;
        /// <summary>
        /// Always returns true and changes no focus state; Xamarin.Forms asks the platform and
        /// returns whether the element got focus.
        /// </summary>
        public bool Focus() => true;
    }

    public class View : VisualElement
    {
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new ObservableCollection<IGestureRecognizer>();
        /// <summary>Gesture recognizers take the view's BindingContext, as their bindings (CommandParameter) read it.</summary>
        internal override IEnumerable<BindableObject> InheritingChildren() => base.InheritingChildren().Concat(GestureRecognizers.OfType<BindableObject>());
    }

    public interface IGestureRecognizer { }

    public class TapGestureRecognizer : Element, IGestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(TapGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TapGestureRecognizer));
        public System.Windows.Input.ICommand Command { get => (System.Windows.Input.ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public int NumberOfTapsRequired { get; set; } = 1;
        public event EventHandler<TappedEventArgs> Tapped;

        internal void SendTapped(View sender)
        {
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) { Parameter = parameter; }
        public object Parameter { get; }
    }

    /// <summary>What a renderer uses to set an element's value from the platform side.</summary>
    public interface IElementController
    {
        void SetValueFromRenderer(BindableProperty property, object value);
    }
}
