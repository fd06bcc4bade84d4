// Part of the screen stand-in: what the user does through the touch screen and the keys (tap,
// type, pick, toggle, back, the side menu…), on the top layer of the screen. Targets match
// without case: exactly first, then a row number (for tap), then by prefix, then contained.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    public sealed partial class Screen
    {
        private List<Node> Targets(Func<Element, bool> kind) => Layers().Last().Nodes.Where(n => kind(n.Element)).ToList();

        private static string Match(IEnumerable<string> keys, string text)
            => keys.FirstOrDefault(k => string.Equals(k, text, StringComparison.OrdinalIgnoreCase))
            ?? keys.FirstOrDefault(k => k.StartsWith(text, StringComparison.OrdinalIgnoreCase))
            ?? keys.FirstOrDefault(k => k.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);

        private static Node Find(List<Node> nodes, string target, bool rows = false)
        {
            var exact = nodes.FirstOrDefault(n => n.Keys.Any(k => string.Equals(k, target, StringComparison.OrdinalIgnoreCase)));
            var row = rows && int.TryParse(target, out var number) ? nodes.FirstOrDefault(n => n.Row == number) : null;
            return exact ?? row ?? nodes.FirstOrDefault(n => Match(n.Keys, target) != null);
        }

        private static string NotFound(string target, List<Node> nodes, string what = "")
        {
            var names = nodes.Where(n => n.Keys.Count > 0).Select(n => n.Keys[0]).Distinct().Take(40).ToList();
            var rows = nodes.Count(n => n.Row > 0);
            return $"! No {what}\"{target}\" on screen. There: {(names.Count == 0 ? "nothing" : string.Join(", ", names))}{(rows > 0 ? $"; rows 1-{rows}" : "")}.";
        }

        // "<name> <text>": a quoted name, else the most leading words that are exactly a name, else
        // the first word matched loosely.
        private static Node SplitTarget(string rest, List<Node> candidates, out string remainder)
        {
            var end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : -1;
            remainder = end > 0 ? rest.Substring(end + 1).TrimStart() : "";
            if (end > 0)
                return Find(candidates, rest.Substring(1, end - 1));
            var words = rest.Split(' ');
            for (var count = words.Length; count >= 1; count--)
            {
                remainder = string.Join(" ", words.Skip(count));
                var name = string.Join(" ", words.Take(count));
                var exact = candidates.FirstOrDefault(c => c.Keys.Any(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)));
                if (exact != null)
                    return exact;
            }
            remainder = string.Join(" ", words.Skip(1));
            return words[0].Length == 0 ? null : Find(candidates, words[0]);
        }

        // What a finger can act on, preferred over a label of the same text: a button, a row, or a
        // view (or one around it) with a tap gesture.
        private static bool Tappable(Node node)
        {
            if (node.Tap != null || node.RowTap != null)
                return true;
            for (var element = node.Element; element != null && !(element is Page); element = element.Parent)
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                    return true;
            return false;
        }

        // A button, toolbar item, tab or switch does its own thing; else the nearest tap gesture
        // up from the element (from the row's top for a row number) within its row, else the row.
        private string Tap(string target)
        {
            var nodes = Targets(e => true);
            var node = Find(nodes.Where(Tappable).ToList(), target, rows: true) ?? Find(nodes, target, rows: true);
            if (node == null)
                return NotFound(target, nodes);
            var byRow = node.Row.ToString() == target && !node.Keys.Any(k => k == target);
            if (node.Tap != null && !byRow)
                return node.Tap();
            for (var element = byRow ? node.RowRoot : node.Element; element != null && !(element is Page); element = element == node.RowRoot ? null : element.Parent)
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
                    return Done(() => gesture.SendTapped(view));
            return node.RowTap != null ? node.RowTap() : $"! Tapping \"{target}\" does nothing.";
        }

        private static string Click(Button button) => button.IsEnabled ? Done(button.SendClicked) : $"! \"{button.Text}\" is disabled.";

        private static string Activate(ToolbarItem item) => item.IsEnabled ? Done(((IMenuItemController)item).Activate) : $"! \"{item.Text}\" is disabled.";

        private static string Flip(VisualElement element)
        {
            if (!element.IsEnabled)
                return "! It is disabled.";
            if (element is Switch toggle)
                toggle.IsToggled = !toggle.IsToggled;
            else if (element is CheckBox check)
                check.IsChecked = !check.IsChecked;
            return null;
        }

        private string Focus(VisualElement element)
        {
            if (_focused != element)
            {
                _focused?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                _focused = element;
                element.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            }
            return null;
        }

        private string Type(string rest)
        {
            var inputs = Targets(e => e is InputView);
            var node = SplitTarget(rest, inputs, out var text);
            var input = node?.Element as InputView;
            if (input == null)
                return NotFound(rest, inputs, "input ");
            if (!input.IsEnabled || input.IsReadOnly)
                return $"! \"{node.Keys[0]}\" cannot be typed into.";
            Focus(input);
            // The whole text is set in one assignment, cut to MaxLength, so TextChanged fires once
            // with all of it, unlike typing on an Android device, where the Forms renderer updates
            // Text after each keystroke.
            input.Text = text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
            return null;
        }

        // The keyboard's enter key.
        private string Enter(string target)
        {
            var inputs = Targets(e => e is InputView);
            var element = Find(inputs, target)?.Element;
            if (element is Entry entry)
                return Done(entry.SendCompleted);
            if (element is SearchBar search)
                return Done(((ISearchBarController)search).OnSearchButtonPressed);
            return element is Editor editor ? Done(editor.SendCompleted) : NotFound(target, inputs, "input ");
        }

        private string Pick(string rest)
        {
            var pickers = Targets(e => e is Picker || e is DatePicker);
            var node = SplitTarget(rest, pickers, out var choice);
            if (node == null)
                return NotFound(rest, pickers, "picker ");
            if (!((VisualElement)node.Element).IsEnabled)
                return $"! \"{node.Keys[0]}\" is disabled.";
            // The date is set directly from the command text, without the date picker dialog that
            // a tap opens on Android.
            if (node.Element is DatePicker date)
                return DateTime.TryParse(choice, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                    ? Done(() => date.Date = day.Date) : $"! \"{choice}\" is not a date (write it as 2024-05-31).";
            // The item is chosen by setting SelectedIndex directly, with no list dialog as on
            // Android, so there is no way to dismiss a picker without choosing.
            var picker = (Picker)node.Element;
            var item = choice.Length == 0 ? null : Match(picker.Items, choice);
            return item == null ? $"! \"{node.Keys[0]}\" has no item \"{choice}\" (items: {string.Join(", ", picker.Items)})."
                : Done(() => picker.SelectedIndex = picker.Items.IndexOf(item));
        }

        private string Toggle(string target)
        {
            var toggles = Targets(e => e is Switch || e is CheckBox);
            var node = Find(toggles, target);
            return node == null ? NotFound(target, toggles, "switch ") : Flip((VisualElement)node.Element);
        }

        // Pull to refresh, on the named list, else the first that allows it.
        private string Refresh(string target)
        {
            var lists = Targets(e => e is ListView);
            var node = target.Length == 0 ? lists.FirstOrDefault(n => ((ListView)n.Element).IsPullToRefreshEnabled) : Find(lists, target);
            return node?.Element is ListView list && list.IsPullToRefreshEnabled ? Done(list.BeginRefresh) : "! Nothing here can be pulled to refresh.";
        }

        // Android's back key: a popup first, then an open side menu, the top modal page and the
        // main page (a navigation page pops). Unhandled at the root, Android would close the app.
        private string Back()
        {
            var main = Application?.MainPage;
            var popup = Popups().LastOrDefault();
            var menu = Displayed().OfType<MasterDetailPage>().FirstOrDefault(m => m.IsPresented);
            var modal = main?.Navigation.ModalStack.LastOrDefault();
            if (popup != null && !popup.SendBackButtonPressed())
            {
                var instance = PopupNavigation(out var type);
                var pop = type.GetMethod("PopAsync");
                pop?.Invoke(instance, pop.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : p.ParameterType == typeof(bool) ? (object)true : null).ToArray());
            }
            else if (popup != null)
                return null;
            else if (menu != null)
                menu.IsPresented = false;
            else if (modal != null && !modal.SendBackButtonPressed())
                _ = main.Navigation.PopModalAsync();
            else if (modal == null && main?.SendBackButtonPressed() == false)
                return "(back at the first page: Android would close the app)";
            return null;
        }

        private string Menu()
        {
            var menu = Displayed().OfType<MasterDetailPage>().FirstOrDefault();
            return menu == null ? "! There is no side menu here." : Done(() => menu.IsPresented = !menu.IsPresented);
        }
    }
}
