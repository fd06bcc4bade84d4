// Part of the screen stand-in: turns the pages on screen into lines (what the renderers would
// draw), each remembering its element, the names it answers to and what tapping it does. A name
// is the element's x:Name (the field XAML made for it), else its placeholder, text or title,
// else the path of its binding. A map shows its pins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms.Platform.Android
{
    public sealed partial class Screen
    {
        private sealed class Node
        {
            public int Depth, Row;
            public string Text;
            public Element Element, RowRoot;
            public Func<string> Tap, RowTap;
            public readonly List<string> Keys = new List<string>();
        }

        private sealed class Layer
        {
            public readonly List<Node> Nodes = new List<Node>();
            public readonly Dictionary<Element, string> Names = new Dictionary<Element, string>();
            public int Rows;
            public Element RowRoot;
            public Func<string> RowTap;
        }

        private static readonly MethodInfo GetContext = typeof(BindableObject).GetMethod("GetContext", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> RowViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        // The page (or the top modal page), then each popup over it.
        private List<Layer> Layers()
        {
            var page = new Layer();
            // The status bar's notifications, over the app; tapping one opens it.
            foreach (var notification in global::Android.App.Shade.Notifications)
            {
                Add(page, 0, $"[notification] {notification.Title}: {notification.Text}", null, notification.Title).Tap = () => Done(() => global::Android.App.Shade.Open(notification));
                foreach (var line in notification.Lines)
                    Add(page, 1, line, null);
            }
            var main = Application?.MainPage;
            if (main == null)
                Add(page, 0, "(no page)", null);
            else
                AddPage(page, main.Navigation.ModalStack.LastOrDefault() ?? main, 0, new List<Page>());
            var layers = new List<Layer> { page };
            foreach (var popup in Popups())
            {
                var layer = new Layer();
                Add(layer, 0, "-- popup --", null);
                AddPage(layer, popup, 0, new List<Page>());
                layers.Add(layer);
            }
            return layers;
        }

        /// <summary>Rg.Plugins.Popup's PopupNavigation.Instance and the type declaring its PopupStack, when that library is loaded.</summary>
        private static object PopupNavigation(out Type type)
        {
            var property = System.Type.GetType("Rg.Plugins.Popup.Services.PopupNavigation, Rg.Plugins.Popup")?.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
            var instance = property?.GetValue(null);
            type = instance == null ? null : property.PropertyType.GetProperty("PopupStack") != null ? property.PropertyType : instance.GetType();
            return instance;
        }

        private static List<Page> Popups()
        {
            var instance = PopupNavigation(out var type);
            return (type?.GetProperty("PopupStack")?.GetValue(instance) as IEnumerable)?.OfType<Page>().ToList() ?? new List<Page>();
        }

        private void AddPage(Layer layer, Page page, int depth, List<Page> outer)
        {
            if (page == null)
                return;
            CollectNames(layer, page);
            var chain = outer.Concat(new[] { page }).ToList();
            if (page is NavigationPage nav)
            {
                AddPage(layer, nav.CurrentPage, depth, chain);
                return;
            }
            if (page is MasterDetailPage md)
            {
                if (md.IsPresented)
                {
                    Add(layer, depth, "-- menu --", null);
                    AddPage(layer, md.Master, depth + 1, new List<Page>());
                    Add(layer, depth, "-- behind the menu --", null);
                }
                AddPage(layer, md.Detail, depth, chain);
                return;
            }
            if (page is IPageContainer<Page> multi) // a tabbed or carousel page
            {
                var tabs = ((IElementController)page).LogicalChildren.OfType<Page>().ToList();
                Add(layer, depth, "tabs: " + string.Join(" | ", tabs.Select(t => t == multi.CurrentPage ? $"*{t.Title}*" : t.Title)), null);
                foreach (var tab in tabs)
                    Add(layer, depth, null, tab, tab.Title).Tap = () => { page.GetType().GetProperty("CurrentPage").SetValue(page, tab); return null; };
                AddPage(layer, multi.CurrentPage, depth, chain);
                return;
            }
            // The bar shows the title of the page its navigation page holds, a back arrow when it
            // can go back, else the side menu's button.
            var bar = chain.OfType<NavigationPage>().LastOrDefault();
            var mark = bar?.Navigation.NavigationStack.Count > 1 ? "<- " : chain.OfType<MasterDetailPage>().Any() ? "[=] " : "";
            Add(layer, depth, $"== {mark}{(bar != null ? chain[chain.IndexOf(bar) + 1] : page).Title} ==", null);
            var items = chain.SelectMany(p => p.ToolbarItems).ToList();
            if (items.Count > 0)
                Add(layer, depth, "toolbar: " + string.Join(" ", items.Select(i => $"[{i.Text ?? (i.IconImageSource as FileImageSource)?.File}]{(i.IsEnabled ? "" : "(disabled)")}")), null);
            foreach (var item in items)
                Add(layer, depth, null, item, item.Text, (item.IconImageSource as FileImageSource)?.File).Tap = () => Activate(item);
            foreach (var child in ((IElementController)page).LogicalChildren.ToList())
                Walk(layer, child, depth);
        }

        private void Walk(Layer layer, Element element, int depth)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            CollectNames(layer, element);
            layer.Names.TryGetValue(element, out var name);
            string path;
            switch (element)
            {
                case View own when OwnSource(own) is string media: // the app's own video player or document view, drawn by its renderer
                    Add(layer, depth, $"[{own.GetType().Name}] {media}", own, name);
                    return;
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    var icon = text?.Trim().Length > 0 && text.Trim().All(c => c >= '\uE000' && c <= '\uF8FF'); // a glyph of an icon font
                    Add(layer, depth, string.IsNullOrWhiteSpace(text) ? null : icon ? "[icon]" : text, label, icon ? null : text, PathOf(label, Label.TextProperty));
                    return;
                case Button button:
                    Add(layer, depth, $"<{button.Text ?? name ?? "button"}>{Disabled(button)}", button, button.Text, PathOf(button, Button.TextProperty)).Tap = () => Click(button);
                    return;
                case InputView input: // Entry, Editor, SearchBar
                    path = PathOf(input, InputView.TextProperty);
                    var label2 = name ?? input.Placeholder ?? path ?? "entry";
                    var value = input.Text ?? "";
                    var hint = value.Length == 0 && !string.IsNullOrEmpty(input.Placeholder) && input.Placeholder != label2 ? $" ({input.Placeholder})" : "";
                    var shown = (input as Entry)?.IsPassword == true ? new string('*', value.Length) : value;
                    Add(layer, depth, $"{label2}: [{shown}]{hint}{Disabled(input)}", input, input.Placeholder, path).Tap = () => Focus(input);
                    return;
                case Switch toggle:
                    path = PathOf(toggle, Switch.IsToggledProperty);
                    Add(layer, depth, $"{name ?? path ?? "switch"}: ({(toggle.IsToggled ? "on" : "off")}){Disabled(toggle)}", toggle, path).Tap = () => Flip(toggle);
                    return;
                case CheckBox check:
                    path = PathOf(check, CheckBox.IsCheckedProperty);
                    Add(layer, depth, $"{name ?? path ?? "checkbox"}: [{(check.IsChecked ? "x" : " ")}]{Disabled(check)}", check, path).Tap = () => Flip(check);
                    return;
                case Picker picker:
                    path = PathOf(picker, Picker.SelectedItemProperty) ?? PathOf(picker, Picker.SelectedIndexProperty);
                    var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                    var options = picker.Items.Count <= 10 ? " (" + string.Join(" | ", picker.Items) + ")" : $" ({picker.Items.Count} items)";
                    Add(layer, depth, $"{name ?? picker.Title ?? path ?? "picker"}: [{selected} v]{options}{Disabled(picker)}", picker, picker.Title, path);
                    return;
                case DatePicker date:
                    path = PathOf(date, DatePicker.DateProperty);
                    Add(layer, depth, $"{name ?? path ?? "date"}: [{date.Date:yyyy-MM-dd} v]{Disabled(date)}", date, path);
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        Add(layer, depth, "[busy]", busy);
                    return;
                case WebView web:
                    Add(layer, depth, $"[web] {(web.Source as UrlWebViewSource)?.Url ?? "(html)"}", web);
                    return;
                case ListView list:
                    Add(layer, depth, null, list);
                    WalkList(layer, list, depth);
                    return;
                case ItemsView items:
                    Add(layer, depth, null, items);
                    WalkItems(layer, items, depth);
                    return;
                case Maps.Map map: // a pin's label taps the pin, then its callout
                    Add(layer, depth, "[map]", map);
                    foreach (var pin in map.Pins.ToList())
                        Add(layer, depth + 1, $"(pin) {pin.Label}{(string.IsNullOrEmpty(pin.Address) ? "" : " - " + pin.Address)}", pin, pin.Label)
                            .Tap = () => Done(() => { pin.SendMarkerClick(); pin.SendInfoWindowClick(); });
                    return;
            }
            var source = element is View && !(element is Layout) ? element.GetType().GetProperty("Source")?.GetValue(element) as ImageSource : null;
            if (element is Image || source != null) // also FFImageLoading's CachedImage
            {
                var id = name ?? element.AutomationId;
                var sourceProperty = element.GetType().GetField("SourceProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;
                Add(layer, depth, id == null ? "[image]" : $"[image {id}]", element, (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.Segments.Last(),
                    sourceProperty == null ? null : PathOf(element, sourceProperty));
                return;
            }
            if (name != null || element.AutomationId != null || (element as View)?.GestureRecognizers.Count > 0)
                Add(layer, depth, null, element);
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(layer, child, depth);
        }

        /// <summary>The text address a view of the app's own (not of Forms) shows, from its Uri or Source, or null.</summary>
        private static string OwnSource(View view)
            => view.GetType().Assembly == typeof(View).Assembly ? null : (view.GetType().GetProperty("Uri") ?? view.GetType().GetProperty("Source"))?.GetValue(view) as string;

        private static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        private void WalkList(Layer layer, ListView list, int depth)
        {
            if (list.HeaderElement != null)
                Walk(layer, list.HeaderElement, depth);
            ITemplatedItemsList<Cell> cells = list.TemplatedItems;
            var groups = list.IsGroupingEnabled ? Enumerable.Range(0, cells.Count).Select(cells.GetGroup).ToList() : new List<ITemplatedItemsList<Cell>> { cells };
            for (var g = 0; g < groups.Count; g++)
            {
                var group = groups[g];
                if (list.IsGroupingEnabled)
                    Add(layer, depth, $"-- {TextOf(group.HeaderContent) ?? group.Name ?? group.BindingContext?.ToString()} --", null);
                for (var i = 0; i < group.Count; i++)
                {
                    var (groupIndex, index, cell) = (g, i, group[i]);
                    AddRow(layer, depth, cell, () =>
                    {
                        if (list.IsGroupingEnabled)
                            list.NotifyRowTapped(groupIndex, index, cell);
                        else
                            list.NotifyRowTapped(index, cell);
                        return null;
                    }, () => AddCell(layer, cell, depth + 1));
                }
            }
            if (list.FooterElement != null)
                Walk(layer, list.FooterElement, depth);
        }

        private void AddCell(Layer layer, Cell cell, int depth)
        {
            CollectNames(layer, cell);
            if (cell is TextCell text) // also ImageCell
                Add(layer, depth, text.Text + (string.IsNullOrEmpty(text.Detail) ? "" : " - " + text.Detail), cell, text.Text, text.Detail);
            else if (cell is ViewCell view && view.View != null)
                Walk(layer, view.View, depth);
        }

        /// <summary>The text a cell shows, on one line.</summary>
        private string TextOf(Cell cell)
        {
            var scratch = new Layer();
            if (cell != null)
                AddCell(scratch, cell, 0);
            return scratch.Nodes.Any(n => n.Text != null) ? string.Join(" ", scratch.Nodes.Where(n => n.Text != null).Select(n => n.Text)) : null;
        }

        // A CollectionView or CarouselView: one row per item, drawn by the item template; tapping a
        // row selects its item.
        private void WalkItems(Layer layer, ItemsView items, int depth)
        {
            var cache = RowViews.GetOrCreateValue(items);
            foreach (var item in items.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (item == null || !cache.TryGetValue(item, out var view))
                {
                    var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                    var content = template?.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View;
                    if (view != null)
                        (view.BindingContext, view.Parent) = (item, items);
                    if (view != null && item != null)
                        cache[item] = view;
                }
                var selectable = items as SelectableItemsView;
                var tap = selectable?.SelectionMode == SelectionMode.Single ? () => Done(() => selectable.SelectedItem = item) : (Func<string>)null;
                AddRow(layer, depth, (Element)view ?? items, tap, () =>
                {
                    if (view != null)
                        Walk(layer, view, depth + 1);
                    else
                        Add(layer, depth + 1, item?.ToString(), null);
                });
            }
        }

        // A numbered row: its first line gets the number, the others are indented under it.
        private static void AddRow(Layer layer, int depth, Element root, Func<string> tap, Action content)
        {
            var number = ++layer.Rows;
            var start = layer.Nodes.Count;
            var (outerRoot, outerTap) = (layer.RowRoot, layer.RowTap);
            (layer.RowRoot, layer.RowTap) = (root, tap ?? (() => $"! Row {number} cannot be selected."));
            content();
            var first = layer.Nodes.Skip(start).FirstOrDefault(n => n.Text != null) ?? Add(layer, depth + 1, "", root);
            (first.Text, first.Depth, first.Row) = ($"{number}) {first.Text}", depth, number);
            (layer.RowRoot, layer.RowTap) = (outerRoot, outerTap);
        }

        private static Node Add(Layer layer, int depth, string text, Element element, params string[] keys)
        {
            var node = new Node { Depth = depth, Text = text, Element = element, RowRoot = layer.RowRoot, RowTap = layer.RowTap };
            if (element != null && layer.Names.TryGetValue(element, out var name))
                node.Keys.Add(name);
            node.Keys.AddRange(keys.Concat(new[] { element?.AutomationId }).Where(k => !string.IsNullOrWhiteSpace(k)));
            layer.Nodes.Add(node);
            return node;
        }

        /// <summary>Names the elements held in the owner's own fields (x:Name makes such fields) by the fields' names.</summary>
        private static void CollectNames(Layer layer, object owner)
        {
            for (var type = owner.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && !field.Name.Contains("<") && field.GetValue(owner) is Element element && !layer.Names.ContainsKey(element))
                        layer.Names[element] = field.Name;
        }

        /// <summary>The path of the property's binding (read from a Forms internal), or null.</summary>
        private static string PathOf(BindableObject bindable, BindableProperty property)
        {
            var context = GetContext?.Invoke(bindable, new object[] { property });
            var binding = context?.GetType().GetField("Binding")?.GetValue(context) as Binding;
            return string.IsNullOrEmpty(binding?.Path) || binding.Path == "." ? null : binding.Path;
        }
    }
}
