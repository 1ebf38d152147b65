// Stand-in for Xamarin.Forms: DataTemplate, cells and ListView. A list makes one cell a row from its
// ItemTemplate, with the item as the cell's BindingContext, when the device shows it or taps a row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class DataTemplate
    {
        readonly Func<object> factory;
        public DataTemplate() { }
        public DataTemplate(Func<object> loadTemplate) { factory = loadTemplate; }
        public DataTemplate(Type type) { factory = () => Activator.CreateInstance(type); }
        /// <summary>
        /// With no factory this gives null, and the ListView then falls back to a TextCell;
        /// Xamarin.Forms throws when a template has nothing to load.
        /// </summary>
        public object CreateContent() => factory?.Invoke();
    }

    public abstract class DataTemplateSelector : DataTemplate
    {
        protected abstract DataTemplate OnSelectTemplate(object item, BindableObject container);
        public DataTemplate SelectTemplate(object item, BindableObject container) => OnSelectTemplate(item, container);
    }

    public abstract class Cell : Element
    {
        public event EventHandler Tapped;
        public bool IsEnabled { get; set; } = true;
        public double Height { get; set; }
        protected virtual void OnTapped() => Tapped?.Invoke(this, EventArgs.Empty);
        internal void SendTapped() => OnTapped();
        protected virtual void OnAppearing() { }
        internal void SendAppearing() => OnAppearing();
        IList<MenuItem> contextActions;
        /// <summary>The row's context actions: they take the cell's BindingContext; the device's `action` command clicks one.</summary>
        public IList<MenuItem> ContextActions => contextActions ??= new ElementCollection<MenuItem>(this);
        internal override IEnumerable<BindableObject> InheritingChildren() => base.InheritingChildren().Concat(ContextActions);
    }

    public class MenuItem : Element
    {
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MenuItem));
        public string Text { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event EventHandler Clicked;
        internal void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View view;
        public View View { get => view; set { view = value; Adopt(value); } }
        public override IEnumerable<Element> LogicalChildren => view == null ? Enumerable.Empty<Element>() : new Element[] { view };
        /// <summary>Tap gestures on the whole cell: a tap on the cell fires them.</summary>
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
        protected override void OnTapped() { base.OnTapped(); foreach (var g in GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(View); }
        internal override IEnumerable<BindableObject> InheritingChildren() => base.InheritingChildren().Concat(GestureRecognizers.OfType<BindableObject>());
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCell));
        public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(TextCell));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Detail { get => (string)GetValue(DetailProperty); set => SetValue(DetailProperty, value); }
    }

    public enum ListViewCachingStrategy { RetainElement, RecycleElement, RecycleElementAndDataTemplate }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex) { Group = group; Item = item; ItemIndex = itemIndex; }
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemsView<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ItemsView<TVisual>));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsView<TVisual>));
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
    }

    public class ListView : ItemsView<Cell>
    {
        /// <summary>
        /// In this stub ItemSelected always reports the index -1, while Xamarin.Forms passes the
        /// item's position in the list.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.OneWayToSource,
            propertyChanged: (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n, -1)));
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(ListView), false, BindingMode.TwoWay);

        public ListView() { }
        /// <summary>
        /// This stub ignores the caching strategy and makes a new cell each time a row is asked
        /// for, while Xamarin.Forms keeps or recycles cells as the strategy says.
        /// </summary>
        public ListView(ListViewCachingStrategy strategy) { }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public bool HasUnevenRows { get; set; }
        public Color SeparatorColor { get; set; }
        public View Header { get; set; }
        public ListViewSelectionMode SelectionMode { get; set; } = ListViewSelectionMode.Single;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public void EndRefresh() => IsRefreshing = false;

        /// <summary>The items as the rows show them.</summary>
        public List<object> Rows() => ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        /// <summary>The cell of one row: made from the ItemTemplate (or its selector) with the item as BindingContext.</summary>
        public Cell CellFor(object item)
        {
            var template = ItemTemplate is DataTemplateSelector s ? s.SelectTemplate(item, this) : ItemTemplate;
            var cell = template?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
            cell.BindingContext = item;
            cell.Parent = this;
            SetupContent(cell, Rows().IndexOf(item));
            return cell;
        }

        /// <summary>Called for each cell made for a row, as a subclass hooks its cells.</summary>
        protected virtual void SetupContent(Cell content, int index) { }
        protected virtual void UnhookContent(Cell content) { }

        /// <summary>Taps row <paramref name="index"/>: the cell's Tapped, then the list's ItemTapped and selection.</summary>
        public void TapRow(int index)
        {
            var rows = Rows();
            var item = rows[index];
            CellFor(item).SendTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
            // This stub makes the tapped row the SelectedItem even when SelectionMode is None,
            // while Xamarin.Forms leaves the selection unchanged in that mode.
            SelectedItem = item;
        }
    }

    public class TableView : View { }

    public class SwipeItem : MenuItem { }
}

namespace Xamarin.Forms
{
    public enum SelectionMode { None, Single, Multiple }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object previousSelection, object currentSelection)
        {
            PreviousSelection = previousSelection == null ? new List<object>() : new List<object> { previousSelection };
            CurrentSelection = currentSelection == null ? new List<object>() : new List<object> { currentSelection };
        }
        public IReadOnlyList<object> PreviousSelection { get; }
        public IReadOnlyList<object> CurrentSelection { get; }
    }

    /// <summary>A list whose rows the device shows and taps as a ListView's; a change of SelectedItem raises SelectionChanged.</summary>
    public class CollectionView : ListView
    {
        object previous;

        /// <summary>
        /// In this stub CollectionView derives from ListView, while in Xamarin.Forms it derives
        /// from SelectableItemsView. It therefore takes ListView's rows, taps and ItemSelected, and
        /// SelectionChanged is raised only from ItemSelected.
        /// </summary>
        public CollectionView()
        {
            ItemSelected += (s, e) =>
            {
                var before = previous;
                previous = e.SelectedItem;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(before, e.SelectedItem));
            };
        }

        public SelectionMode SelectionMode { get; set; }
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }
    public enum ListViewSelectionMode { None, Single }
}
