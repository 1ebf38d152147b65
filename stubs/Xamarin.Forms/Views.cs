// Stand-in for Xamarin.Forms: layouts and controls. Nothing is drawn: the device stand-in prints them as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class Layout : View
    {
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout() { Children = new ElementCollection<T>(this); }
        public IList<T> Children { get; }
        public override IEnumerable<Element> LogicalChildren => Children;
    }

    public enum StackOrientation { Vertical, Horizontal }

    public class StackLayout : Layout<View>
    {
        public StackOrientation Orientation { get; set; }
        public double Spacing { get; set; } = 6;
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
            propertyChanged: (b, o, n) => ((Element)b).Adopt((Element)n));
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public override IEnumerable<Element> LogicalChildren => Content == null ? Enumerable.Empty<Element>() : new Element[] { Content };
    }

    public class Frame : ContentView
    {
        /// <summary>
        /// A plain property that starts as default(Color), which is transparent black, not
        /// Color.Default as in Xamarin.Forms.
        /// </summary>
        public Color BorderColor { get; set; }
        /// <summary>
        /// Starts at 0; Xamarin.Forms starts it at -1, which means the platform's default radius.
        /// </summary>
        public float CornerRadius { get; set; }
    }

    public class ScrollView : ContentView { }

    public enum FontAttributes { None, Bold, Italic }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label), Color.Default);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public FontAttributes FontAttributes { get; set; }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Button));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        /// <summary>
        /// A plain property that starts as default(Color), which is transparent black, not
        /// Color.Default as in Xamarin.Forms.
        /// </summary>
        public Color TextColor { get; set; }
        public event EventHandler Clicked;

        /// <summary>
        /// Runs even when IsEnabled is false, and IsEnabled does not follow the command's
        /// CanExecute here; Xamarin.Forms clicks only enabled buttons and ties IsEnabled to
        /// CanExecute.
        /// </summary>
        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(InputView));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Keyboard Keyboard { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler Completed;
        internal void SendCompleted() => Completed?.Invoke(this, EventArgs.Empty);
    }

    public class Entry : InputView { }

    public class Editor : InputView { }

    public class Keyboard
    {
        public static readonly Keyboard Default = new Keyboard(), Numeric = new Keyboard(), Email = new Keyboard(), Telephone = new Keyboard(),
            Text = new Keyboard(), Chat = new Keyboard(), Url = new Keyboard(), Plain = new Keyboard();
    }

    public class ToggledEventArgs : EventArgs
    {
        public ToggledEventArgs(bool value) { Value = value; }
        public bool Value { get; }
    }

    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Switch)b).Toggled?.Invoke(b, new ToggledEventArgs((bool)n)));
        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }
        public event EventHandler<ToggledEventArgs> Toggled;
    }

    public class Picker : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Picker)b).OnIndexChanged());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(Picker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Picker)b).SelectedIndex = ((Picker)b).Shown().IndexOf(n));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Picker));
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public IList<string> Items { get; } = new List<string>();
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public BindingBase ItemDisplayBinding { get; set; }
        public event EventHandler SelectedIndexChanged;

        internal List<object> Shown() => ItemsSource != null ? ItemsSource.Cast<object>().ToList() : Items.Cast<object>().ToList();

        /// <summary>The text the picker shows for an item: its ItemDisplayBinding's path, else its ToString().</summary>
        internal string Display(object item)
        {
            if (item == null) return "";
            // Only the binding's Path is used, looked up as a single property name on the item, so
            // a dotted path gives an empty string. Xamarin.Forms evaluates the whole binding,
            // including nested paths, converters and StringFormat.
            if (ItemDisplayBinding is Binding b && !string.IsNullOrEmpty(b.Path))
                return BindableObject.FindProperty(item.GetType(), b.Path)?.GetValue(item)?.ToString() ?? "";
            return item.ToString();
        }

        void OnIndexChanged()
        {
            var shown = Shown();
            SelectedItem = SelectedIndex >= 0 && SelectedIndex < shown.Count ? shown[SelectedIndex] : null;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ActivityIndicator : View
    {
        public bool IsRunning { get; set; }
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static implicit operator ImageSource(string file) => FromFile(file);
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public static implicit operator FileImageSource(string file) => new FileImageSource { File = file };
    }

    public class BoxView : View
    {
        /// <summary>
        /// A plain property that starts as default(Color), which is transparent black, not
        /// Color.Default as in Xamarin.Forms.
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>A button that shows an image: the device taps it by its x:Name.</summary>
    public class ImageButton : Button
    {
        /// <summary>
        /// ImageButton derives from Button here, so it has a Text property; in Xamarin.Forms
        /// ImageButton derives from View and has no Text.
        /// </summary>
        public ImageSource Source { get; set; }
    }
}

namespace Xamarin.Forms
{
    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
        public DateTime OldDate { get; }
        public DateTime NewDate { get; }
    }

    /// <summary>A date the user picks (the device's "pick NAME yyyy-MM-dd"); DateSelected follows each change.</summary>
    public class DatePicker : View
    {
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DatePicker), DateTime.Today, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((DatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs((DateTime)o, (DateTime)n)));
        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        /// <summary>
        /// Null unless set; Xamarin.Forms defaults it to "d".
        /// </summary>
        public string Format { get; set; }
        public event EventHandler<DateChangedEventArgs> DateSelected;
    }
}

namespace Xamarin.Forms
{
    /// <summary>A search field: the device types into it by its x:Name or placeholder; TextChanged follows each change.</summary>
    public class SearchBar : InputView
    {
    }
}
