// Stand-in for the Xamarin.Forms Android renderers: the text screen. It shows the top page as
// text after each command, marks pages platform-enabled and sends Appearing/Disappearing as they
// show and hide, and drives the app with one command a line (tap, type, pick, toggle, swipe, drag,
// answer, back, push, quit). Views other than Xamarin.Forms' own are shown and driven through the
// members named in stubs/SCREEN-CONTRACT.md.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Runs an Android app as a line-driven text session. Run finds the assembly's main-launcher
    /// activity, drives OnCreate, OnStart and OnResume through reflection, and expects
    /// LoadApplication to call Load, which hooks the modal, MainPage and alert, sheet and prompt
    /// messages. SyncPages, which the looper also calls after each piece of work, marks pages
    /// platform-enabled and sends Disappearing and then Appearing as the shown chain changes. Each
    /// input line runs one command against the items the last Print recorded, then SettleAndPrint
    /// waits until the looper, HTTP requests and any push are idle, or until the 60 s cap, and
    /// prints the top page again.
    /// </summary>
    internal sealed class TextScreen
    {
        static readonly Assembly FormsAssembly = typeof(Element).Assembly;
        static readonly PropertyInfo IsPlatformEnabledProperty =
            typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        static readonly FieldInfo NameScopeNames =
            typeof(NameScope).GetField("_names", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);
        static readonly TimeSpan Cap = TimeSpan.FromSeconds(60);
        const int MaxRows = 100;

        readonly TextWriter _out;
        readonly Looper _looper;
        readonly Assembly _appAssembly;
        readonly List<Dialog> _dialogs = new List<Dialog>();
        List<Page> _shown = new List<Page>();
        List<Item> _items = new List<Item>();
        Dictionary<object, string> _names;
        Application _app;
        global::Android.App.Activity _activity;
        Task _push;
        bool _attached, _syncing, _syncAgain;
        int _stuckOperations, _stuckRequests;

        public TextScreen(TextWriter output, Looper looper, Assembly appAssembly)
        {
            _out = output;
            _looper = looper;
            _appAssembly = appAssembly;
            _looper.OnCrash = Crash;
            _looper.AfterEach = SyncPages;
        }

        // ------------------------------------------------------------------ start and loop

        public int Run(TextReader input, bool echo)
        {
            var activityType = FindMainLauncher();
            if (activityType == null)
            {
                Line("error: no class marked [Activity(MainLauncher = true)] in " + _appAssembly.GetName().Name);
                return 2;
            }
            try
            {
                _activity = (global::Android.App.Activity)Activator.CreateInstance(activityType);
                CallLifecycle("OnCreate", new object[] { null });
                CallLifecycle("OnStart", null);
                CallLifecycle("OnResume", null);
            }
            catch (Exception e)
            {
                Crash(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                return 1;
            }
            if (_app == null)
            {
                Line("error: " + activityType.Name + " loaded no application (LoadApplication was not called)");
                return 1;
            }
            _attached = true;
            SyncPages();
            SettleAndPrint();

            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#", StringComparison.Ordinal))
                    continue;
                if (echo) Line("> " + line.Trim());
                _looper.RunPending();
                bool quit;
                try { quit = !Execute(line.Trim()); }
                catch (Exception e) { Crash(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); quit = false; }
                if (quit) break;
                SettleAndPrint();
            }
            return 0;
        }

        Type FindMainLauncher()
        {
            Type[] types;
            try { types = _appAssembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.FirstOrDefault(t => typeof(global::Android.App.Activity).IsAssignableFrom(t) && !t.IsAbstract &&
                t.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true);
        }

        void CallLifecycle(string name, object[] args)
        {
            var types = args == null ? Type.EmptyTypes : new[] { typeof(global::Android.OS.Bundle) };
            var method = typeof(global::Android.App.Activity).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null);
            method.Invoke(_activity, args);
        }

        /// <summary>Called by FormsApplicationActivity.LoadApplication.</summary>
        public void Load(Application app, global::Android.App.Activity activity)
        {
            Unhook();
            _app = app;
            _activity = activity;
            app.ModalPushed += OnModalChanged;
            app.ModalPopped += OnModalChanged;
            app.PropertyChanged += OnAppPropertyChanged;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (page, args) => Open(new Dialog { Alert = args }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet", (page, args) => Open(new Dialog { Sheet = args }));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, "Xamarin.SendPrompt", (page, args) => Open(new Dialog { Prompt = args }));
        }

        public void End() => Unhook();

        void Unhook()
        {
            if (_app == null) return;
            _app.ModalPushed -= OnModalChanged;
            _app.ModalPopped -= OnModalChanged;
            _app.PropertyChanged -= OnAppPropertyChanged;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, "Xamarin.SendAlert");
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet");
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, "Xamarin.SendPrompt");
        }

        void OnModalChanged(object sender, EventArgs e) => SyncPages();

        void OnAppPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage)) SyncPages();
        }

        void SettleAndPrint()
        {
            // Pages shown by the command (a tab, a navigation push or pop) appear before the wait, so
            // what their Appearing starts is waited for too.
            SyncPages();
            _stuckOperations = Math.Min(_stuckOperations, _looper.Operations);
            _stuckRequests = Math.Min(_stuckRequests, HttpWatch.InFlight);
            bool settled = _looper.Settle(IsBusy, Quiet, Cap);
            if (_push != null && _push.IsCompleted)
            {
                if (_push.Exception != null) Crash(_push.Exception.InnerException ?? _push.Exception);
                _push = null;
            }
            if (!settled)
            {
                // What is still running now is taken as stuck: later commands do not wait for it.
                Line($"(still busy after {Cap.TotalSeconds:0} s: showing the screen as it is now)");
                _stuckOperations = _looper.Operations;
                _stuckRequests = HttpWatch.InFlight;
                _push = null;
            }
            SyncPages();
            try { Print(); }
            catch (Exception e) { Crash(e); }
        }

        bool IsBusy()
        {
            int open;
            lock (_dialogs) open = _dialogs.Count;
            return _looper.Operations - _stuckOperations > open || HttpWatch.InFlight > _stuckRequests || (_push != null && !_push.IsCompleted);
        }

        void Line(string text) => Screen.Line(text);

        void Crash(Exception e)
        {
            Line($"crash: {e.GetType().FullName}: {e.Message}");
            Console.Error.WriteLine("crash: " + e);
        }

        // ------------------------------------------------------------------ pages shown

        Page TopPage()
        {
            var main = _app?.MainPage;
            if (main == null) return null;
            var modals = main.Navigation.ModalStack;
            return modals.Count > 0 ? modals[modals.Count - 1] : main;
        }

        /// <summary>The top page and, inside it, the current page of each container.</summary>
        List<Page> ShownChain()
        {
            var chain = new List<Page>();
            for (var page = TopPage(); page != null && !chain.Contains(page);)
            {
                chain.Add(page);
                if (page is IPageContainer<Page> container) page = container.CurrentPage;
                else if (page is FlyoutPage flyout) page = flyout.Detail;
                else break;
            }
            return chain;
        }

        IEnumerable<Page> AllPages()
        {
            var main = _app?.MainPage;
            if (main == null) yield break;
            var roots = new List<Page> { main };
            roots.AddRange(main.Navigation.ModalStack);
            var seen = new HashSet<Page>();
            var todo = new Stack<Page>(roots);
            while (todo.Count > 0)
            {
                var page = todo.Pop();
                if (!seen.Add(page)) continue;
                yield return page;
                foreach (var child in ((IElementController)page).LogicalChildren.OfType<Page>())
                    todo.Push(child);
            }
        }

        /// <summary>Marks the pages platform-enabled and sends Disappearing/Appearing as the shown
        /// pages change, as the Android platform does.</summary>
        void SyncPages()
        {
            if (!_attached || _app == null) return;
            if (_syncing) { _syncAgain = true; return; }
            _syncing = true;
            try
            {
                do
                {
                    _syncAgain = false;
                    foreach (var page in AllPages().ToList())
                        if (!(bool)IsPlatformEnabledProperty.GetValue(page)) Guard(() => SetPlatformEnabled(page));
                    var chain = ShownChain();
                    var gone = _shown.Where(p => !chain.Contains(p)).Reverse().ToList();
                    var fresh = chain.Where(p => !_shown.Contains(p)).ToList();
                    _shown = chain;
                    foreach (var page in gone)
                        Guard(page.SendDisappearing);
                    foreach (var page in fresh)
                        Guard(page.SendAppearing);
                } while (_syncAgain);
            }
            finally { _syncing = false; }
        }

        static void SetPlatformEnabled(Page page)
        {
            try { IsPlatformEnabledProperty.SetValue(page, true); }
            catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
        }

        void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Crash(e); }
        }

        // ------------------------------------------------------------------ printing

        void Print()
        {
            _items = new List<Item>();
            _names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            var sb = new StringBuilder();
            var chain = ShownChain();
            if (chain.Count == 0)
            {
                sb.AppendLine("== (no page) ==");
                Write(sb);
                return;
            }
            var leaf = chain[chain.Count - 1];
            foreach (var page in chain) CollectNames(page);

            sb.Append("== ").Append(leaf.GetType().FullName);
            if (!string.IsNullOrEmpty(leaf.Title)) sb.Append(' ').Append(Quote(leaf.Title));
            if (leaf.IsBusy) sb.Append(" (busy)");
            if (!leaf.IsVisible) sb.Append(" (hidden: nothing to see)");
            sb.AppendLine(" ==");

            foreach (var page in chain)
            {
                if (page is TabbedPage tabs)
                {
                    sb.Append("  tabs:");
                    foreach (var tab in tabs.Children)
                    {
                        sb.Append(' ').Append(tab == tabs.CurrentPage ? "[*" + tab.Title + "*]" : "[" + tab.Title + "]");
                        _items.Add(new Item { Element = tab, Tabs = tabs, Text = tab.Title, Name = NameOf(tab) });
                    }
                    sb.AppendLine();
                }
                else if (page is NavigationPage nav && nav.Navigation.NavigationStack.Count > 1)
                    sb.AppendLine("  (navigation: back goes to " + Describe(nav.Navigation.NavigationStack[nav.Navigation.NavigationStack.Count - 2]) + ")");
            }
            foreach (var page in chain)
                foreach (var tool in page.ToolbarItems)
                {
                    var name = NameOf(tool);
                    _items.Add(new Item { Element = tool, Name = name, Text = tool.Text });
                    sb.Append("  ").Append(name == null ? "" : name + " ").Append("ToolbarItem ").Append(Quote(tool.Text));
                    if (!tool.IsEnabled) sb.Append(" (disabled)");
                    sb.AppendLine();
                }

            if (leaf.IsVisible)
                foreach (var child in ((IElementController)leaf).LogicalChildren)
                    if (child is VisualElement && !(child is Page)) Walk(child, 1, sb, true);

            lock (_dialogs)
                if (_dialogs.Count > 0)
                    sb.AppendLine("  " + _dialogs[_dialogs.Count - 1].Describe() + " (waiting for: answer BUTTON)");
            Write(sb);
        }

        void Write(StringBuilder sb)
        {
            lock (_out)
            {
                _out.Write(sb.ToString());
                _out.Flush();
            }
        }

        static string Describe(Page page) => page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " " + Quote(page.Title));

        /// <summary>One element and its visible children; <paramref name="print"/> false records the
        /// elements for lookups only (the insides of a list row).</summary>
        void Walk(Element element, int depth, StringBuilder sb, bool print)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            // a view of the app's own (a XAML ContentView...) names its insides too
            var assembly = element.GetType().Assembly;
            if (assembly == _appAssembly || assembly == _app.GetType().Assembly) CollectNames(element);
            var name = NameOf(element);
            var item = new Item { Element = element, Name = name, Text = Try(() => TextOf(element)) };
            _items.Add(item);
            if (print)
            {
                sb.Append(' ', depth * 2);
                if (name != null) sb.Append(name).Append(' ');
                sb.Append(Kind(element)).Append(Try(() => Describe(element)));
                if (element is VisualElement ve && !ve.IsEnabled) sb.Append(" (disabled)");
                if (element is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) sb.Append(" [tap]");
                sb.AppendLine();
            }

            if (element is ListView list)
            {
                WalkList(list, depth + 1, sb, print);
                return;
            }
            var children = ((IElementController)element).LogicalChildren.OfType<VisualElement>().Where(c => !(c is Page)).ToList();
            var cardIndex = element.GetType().GetProperty("VisibleCardIndex", BindingFlags.Instance | BindingFlags.Public);
            if (cardIndex != null && cardIndex.PropertyType == typeof(int) && !IsForms(element.GetType()))
            {
                int index = (int)cardIndex.GetValue(element);
                children = index >= 0 && index < children.Count ? new List<VisualElement> { children[index] } : new List<VisualElement>();
            }
            foreach (var child in children)
                Walk(child, depth + 1, sb, print);
        }

        void WalkList(ListView list, int depth, StringBuilder sb, bool print)
        {
            var controller = (IListViewController)list;
            if (controller.HeaderElement != null) Walk(controller.HeaderElement, depth, sb, print);
            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int i = 0; i < rows.Count && i < MaxRows; i++)
                AddRow(list, rows[i], i, depth, sb, print);
            if (print && rows.Count > MaxRows) sb.Append(' ', depth * 2).AppendLine($"... ({rows.Count - MaxRows} more rows)");
            if (controller.FooterElement != null) Walk(controller.FooterElement, depth, sb, print);
        }

        void AddRow(ListView list, Cell cell, int index, int depth, StringBuilder sb, bool print)
        {
            var texts = RowTexts(cell);
            var item = new Item { Element = cell, List = list, Cell = cell, Index = index, RowTexts = texts };
            _items.Add(item);
            if (print)
            {
                bool selected = list.SelectedItem != null && Equals(list.SelectedItem, cell.BindingContext);
                sb.Append(' ', depth * 2).Append("- ").Append(texts.Count == 0 ? "(empty row)" : string.Join(" | ", texts.Select(Quote)));
                if (selected) sb.Append(" (selected)");
                if (!cell.IsEnabled) sb.Append(" (disabled)");
                sb.AppendLine();
            }
            if (cell is ViewCell viewCell && viewCell.View != null)
                Walk(viewCell.View, depth + 1, sb, false);
        }

        List<string> RowTexts(Cell cell)
        {
            var texts = new List<string>();
            switch (cell)
            {
                case TextCell text:
                    Add(texts, text.Text);
                    Add(texts, text.Detail);
                    break;
                case ViewCell view when view.View != null:
                    CollectTexts(view.View, texts);
                    break;
            }
            if (texts.Count == 0 && cell.BindingContext != null) Add(texts, cell.BindingContext.ToString());
            return texts;
        }

        void CollectTexts(Element element, List<string> texts)
        {
            if (element is VisualElement ve && !ve.IsVisible) return;
            if (!IsForms(element.GetType()) && OverridesToString(element.GetType())) { Add(texts, element.ToString()); return; }
            switch (element)
            {
                case Label label: Add(texts, LabelText(label)); return;
                case Button button: Add(texts, button.Text); return;
                case Entry entry: Add(texts, entry.Text); return;
                case Editor editor: Add(texts, editor.Text); return;
                case Switch sw: texts.Add(sw.IsToggled ? "on" : "off"); return;
                case CheckBox box: texts.Add(box.IsChecked ? "checked" : "unchecked"); return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                CollectTexts(child, texts);
        }

        static void Add(List<string> texts, string text)
        {
            if (!string.IsNullOrWhiteSpace(text)) texts.Add(text.Trim());
        }

        static string Kind(Element element)
        {
            var name = element.GetType().Name;
            int tick = name.IndexOf('`');
            return tick < 0 ? name : name.Substring(0, tick);
        }

        /// <summary>What a person sees of the element, after its kind.</summary>
        static string Describe(Element element)
        {
            var type = element.GetType();
            if (!IsForms(type) && OverridesToString(type)) return " " + element.ToString();
            switch (element)
            {
                case Label label: return " " + Quote(LabelText(label));
                case Button button:
                    return " " + Quote(button.Text) + (button.ImageSource != null ? " image " + Source(button.ImageSource) : "");
                case ImageButton imageButton: return " " + Source(imageButton.Source);
                case Entry entry: return TextField(entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text, entry.Placeholder) + (entry.IsPassword ? " (password)" : "") + (entry.IsReadOnly ? " (read-only)" : "");
                case Editor editor: return TextField(editor.Text, editor.Placeholder) + (editor.IsReadOnly ? " (read-only)" : "");
                case SearchBar search: return TextField(search.Text, search.Placeholder);
                case Picker picker:
                    {
                        var items = picker.Items.Select((text, i) => i == picker.SelectedIndex ? "*" + text + "*" : text);
                        return (string.IsNullOrEmpty(picker.Title) ? "" : " " + Quote(picker.Title)) + " [" + string.Join(", ", items) + "]";
                    }
                case Switch sw: return sw.IsToggled ? " on" : " off";
                case CheckBox box: return box.IsChecked ? " checked" : " unchecked";
                case ProgressBar bar: return " " + Math.Round(bar.Progress * 100) + "%";
                case ActivityIndicator spinner: return spinner.IsRunning ? " running" : " stopped";
                case Image image: return " " + Source(image.Source);
                case WebView web:
                    return web.Source is UrlWebViewSource url ? " " + url.Url
                        : web.Source is HtmlWebViewSource html ? " html " + Quote(Shorten(html.Html, 60)) : "";
                case ListView list:
                    return " (" + ((ITemplatedItemsView<Cell>)list).TemplatedItems.Count + " rows)";
                default: return "";
            }
        }

        static string Try(Func<string> describe)
        {
            try { return describe(); }
            catch (Exception e) { return $" (cannot show: {e.GetType().Name}: {e.Message})"; }
        }

        static string TextField(string text, string placeholder) =>
            " " + Quote(text ?? "") + (string.IsNullOrEmpty(placeholder) ? "" : " placeholder " + Quote(placeholder));

        static string LabelText(Label label) => label.Text ?? label.FormattedText?.ToString();

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case null: return "(no image)";
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                default: return "(" + source.GetType().Name + ")";
            }
        }

        static string Shorten(string text, int max) => text == null || text.Length <= max ? text : text.Substring(0, max) + "...";

        static string Quote(string text) =>
            "\"" + (text ?? "").Replace("\r\n", "\n").Replace("\n", "\\n") + "\"";

        static bool IsForms(Type type) => type.Assembly == FormsAssembly;

        static bool OverridesToString(Type type)
        {
            var declaring = type.GetMethod("ToString", Type.EmptyTypes)?.DeclaringType;
            return declaring != null && declaring != typeof(object) && !IsForms(declaring);
        }

        /// <summary>Visible text a person could name the element by (a field's placeholder, a picker's title).</summary>
        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return LabelText(label);
                case Button button: return button.Text;
                case MenuItem menu: return menu.Text;
                case Page page: return page.Title;
                case Entry entry: return entry.Placeholder;
                case Editor editor: return editor.Placeholder;
                case SearchBar search: return search.Placeholder;
                case Picker picker: return picker.Title;
                case Image image when image.Source is FileImageSource file: return file.File;
            }
            if (IsForms(element.GetType())) return null;
            var text = element.GetType().GetProperty("Text", BindingFlags.Instance | BindingFlags.Public);
            return text != null && text.PropertyType == typeof(string) && !IsForms(text.DeclaringType) && text.GetIndexParameters().Length == 0
                ? text.GetValue(element) as string : null;
        }

        // ------------------------------------------------------------------ names

        /// <summary>Names the owner gives its elements: its instance fields (x:Name fields and
        /// code-built ones, private and inherited) and its XAML name scope.</summary>
        void CollectNames(object owner)
        {
            for (var type = owner.GetType(); type != null && type != typeof(object) && !IsForms(type); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Element).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(object)) continue;
                    if (field.GetValue(owner) is Element value && !_names.ContainsKey(value))
                        _names[value] = FieldName(field.Name);
                }
            if (owner is BindableObject bindable && NameScope.GetNameScope(bindable) is NameScope scope &&
                NameScopeNames?.GetValue(scope) is Dictionary<string, object> names)
                foreach (var pair in names)
                    if (pair.Value != null && !_names.ContainsKey(pair.Value))
                        _names[pair.Value] = pair.Key;
        }

        static string FieldName(string name)
        {
            // auto-property backing field: <Name>k__BackingField
            if (name.StartsWith("<", StringComparison.Ordinal) && name.IndexOf('>') > 1) return name.Substring(1, name.IndexOf('>') - 1);
            return name;
        }

        string NameOf(object element) => element != null && _names.TryGetValue(element, out var name) ? name : null;

        // ------------------------------------------------------------------ commands

        /// <summary>Runs one command line; false for quit.</summary>
        bool Execute(string line)
        {
            var (verb, rest) = SplitFirst(line);
            verb = verb.ToLowerInvariant();
            if (verb == "quit") return false;
            if (verb != "answer" && verb != "push" && OpenDialog() is Dialog open)
            {
                Error("an alert is open; answer it first: " + open.Describe());
                return true;
            }
            switch (verb)
            {
                case "tap": Tap(rest); break;
                case "type": { var (name, text) = SplitFirst(rest); WithElement(name, item => TypeInto(item, text)); break; }
                case "pick": { var (name, value) = SplitFirst(rest); WithElement(name, item => Pick(item, value)); break; }
                case "toggle": WithElement(rest, Toggle); break;
                case "swipe":
                    {
                        var (name, index) = SplitFirst(rest);
                        if (!int.TryParse(index, out int i)) { Error("swipe needs an index: swipe NAME INDEX"); break; }
                        WithElement(name, item => CallContract(item, "Swipe", new object[] { i }, "swiped"));
                        break;
                    }
                case "drag":
                    {
                        var words = Words(rest);
                        if (words.Count != 3) { Error("drag needs three words: drag NAME CARD COLUMN (quote a card or column with spaces)"); break; }
                        WithElement(words[0], item => CallContract(item, "Drag", new object[] { words[1], words[2] }, "dragged"));
                        break;
                    }
                case "answer": Answer(rest); break;
                case "back": Back(); break;
                case "push": Push(rest); break;
                default: Error($"unknown command \"{verb}\" (commands: tap, type, pick, toggle, swipe, drag, answer, back, push, quit)"); break;
            }
            return true;
        }

        void Error(string text) => Line("error: " + text);

        static (string first, string rest) SplitFirst(string text)
        {
            text = text.Trim();
            int space = text.IndexOf(' ');
            return space < 0 ? (text, "") : (text.Substring(0, space), text.Substring(space + 1).Trim());
        }

        /// <summary>Words, where "..." keeps spaces in one word.</summary>
        static List<string> Words(string text)
        {
            var words = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                if (char.IsWhiteSpace(text[i])) { i++; continue; }
                if (text[i] == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0) end = text.Length;
                    words.Add(text.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else
                {
                    int end = i;
                    while (end < text.Length && !char.IsWhiteSpace(text[end])) end++;
                    words.Add(text.Substring(i, end - i));
                    i = end;
                }
            }
            return words;
        }

        void WithElement(string name, Action<Item> action)
        {
            var item = Find(name);
            if (item != null) action(item);
        }

        /// <summary>Finds what NAME means on the screen now: a name (field or x:Name), then visible text.</summary>
        Item Find(string token)
        {
            token = token.Trim();
            if (token.Length > 1 && token[0] == '"' && token[token.Length - 1] == '"') token = token.Substring(1, token.Length - 2);
            if (token.Length == 0) { Error("which element? (a name or its text)"); return null; }
            var found = _items.FirstOrDefault(i => i.Name == token)
                ?? _items.FirstOrDefault(i => string.Equals(i.Name, token, StringComparison.OrdinalIgnoreCase));
            if (found != null) return found;

            // a named gesture recognizer of a visible view (e.g. a double-tap recognizer)
            var recognizer = _names.FirstOrDefault(p => p.Value == token && p.Key is TapGestureRecognizer).Key as TapGestureRecognizer;
            if (recognizer != null)
            {
                var owner = _items.FirstOrDefault(i => i.Element is View v && v.GestureRecognizers.Contains(recognizer));
                if (owner != null) return new Item { Element = owner.Element, Name = token, Recognizer = recognizer };
            }

            found = _items.FirstOrDefault(i => Same(i.Text, token))
                ?? _items.FirstOrDefault(i => i.RowTexts != null && (i.RowTexts.Any(t => Same(t, token)) || Same(string.Join(" | ", i.RowTexts), token)));
            if (found != null) return found;

            if (_names.ContainsValue(token))
                Error($"{token} is not on the screen (hidden, or not on this page)");
            else
                Error($"nothing called \"{token}\" on the screen");
            return null;
        }

        static bool Same(string a, string b) =>
            a != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        Dialog OpenDialog()
        {
            lock (_dialogs) return _dialogs.Count > 0 ? _dialogs[_dialogs.Count - 1] : null;
        }

        static MethodInfo Contract(object target, string name, params Type[] parameters) =>
            IsForms(target.GetType()) ? null : target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, null, parameters, null);

        void CallContract(Item item, string method, object[] args, string verb)
        {
            var m = Contract(item.Element, method, args.Select(a => a.GetType()).ToArray());
            if (m == null) { Error($"{Label(item)} cannot be {verb}"); return; }
            Invoke(m, item.Element, args);
        }

        static void Invoke(MethodInfo method, object target, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
        }

        static string Label(Item item) => item.Name ?? (item.Text != null ? Quote(item.Text) : Kind(item.Element));

        void Tap(string token)
        {
            var item = Find(token);
            if (item == null) return;
            if (item.Tabs != null) { item.Tabs.CurrentPage = (Page)item.Element; return; }
            if (item.Cell != null) { TapRow(item); return; }
            if (item.Recognizer != null) { item.Recognizer.SendTapped((View)item.Element); return; }
            if (item.Element is MenuItem menu)
            {
                if (!menu.IsEnabled) { Error($"{Label(item)} is disabled"); return; }
                ((IMenuItemController)menu).Activate();
                return;
            }
            // The touch goes to the element or the nearest enclosing one that handles taps.
            for (var e = item.Element; e != null && !(e is Page); e = e.Parent)
            {
                if (e is VisualElement ve && !ve.IsEnabled) { Error($"{Label(item)} is disabled"); return; }
                if (e is Cell cell && _items.FirstOrDefault(i => i.Cell == cell) is Item row) { TapRow(row); return; }
                var tap = Contract(e, "Tap");
                if (tap != null) { Invoke(tap, e, null); return; }
                switch (e)
                {
                    case Button button:
                        ((IButtonController)button).SendPressed();
                        ((IButtonController)button).SendReleased();
                        ((IButtonController)button).SendClicked();
                        return;
                    case ImageButton imageButton:
                        ((IButtonController)imageButton).SendPressed();
                        ((IButtonController)imageButton).SendReleased();
                        ((IButtonController)imageButton).SendClicked();
                        return;
                    case Switch sw: sw.IsToggled = !sw.IsToggled; return;
                    case CheckBox box: box.IsChecked = !box.IsChecked; return;
                }
                if (e is View view)
                {
                    var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    if (taps.Count > 0)
                    {
                        // One tap fires the single-tap recognizers; a view with only double-tap
                        // ones gets tapped that many times, so those fire.
                        int fewest = taps.Min(t => t.NumberOfTapsRequired);
                        foreach (var recognizer in taps.Where(t => t.NumberOfTapsRequired == fewest))
                            recognizer.SendTapped(view);
                        return;
                    }
                }
            }
            Error($"nothing happens when {Label(item)} is tapped");
        }

        void TapRow(Item row)
        {
            if (!row.List.IsEnabled || !row.Cell.IsEnabled) { Error($"{Quote(string.Join(" | ", row.RowTexts))} is disabled"); return; }
            ((IListViewController)row.List).NotifyRowTapped(row.Index, row.Cell);
        }

        void TypeInto(Item item, string text)
        {
            var element = item.Element;
            var type = Contract(element, "Type", typeof(string));
            if (type != null) { Invoke(type, element, new object[] { text }); return; }
            if (element is VisualElement ve && !ve.IsEnabled) { Error($"{Label(item)} is disabled"); return; }
            switch (element)
            {
                case Entry entry:
                    if (entry.IsReadOnly) { Error($"{Label(item)} is read-only"); return; }
                    Focus(entry, true);
                    // The whole text is set in one change, and Completed is sent after it on every
                    // type command, whereas on a device Entry text changes once per keystroke and
                    // Completed comes only from the keyboard's action key.
                    entry.Text = text;
                    ((IEntryController)entry).SendCompleted();
                    Focus(entry, false);
                    return;
                case Editor editor:
                    if (editor.IsReadOnly) { Error($"{Label(item)} is read-only"); return; }
                    Focus(editor, true);
                    editor.Text = text;
                    ((IEditorController)editor).SendCompleted();
                    Focus(editor, false);
                    return;
                case SearchBar search:
                    Focus(search, true);
                    // The search button press is sent after every type command, whereas on a
                    // device OnSearchButtonPressed comes only when the user presses the keyboard's
                    // search key.
                    search.Text = text;
                    ((ISearchBarController)search).OnSearchButtonPressed();
                    Focus(search, false);
                    return;
            }
            Error($"{Label(item)} is not a text field");
        }

        static void Focus(VisualElement element, bool focused) =>
            ((IVisualElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        void Pick(Item item, string value)
        {
            var element = item.Element;
            if (item.Cell != null) element = item.List;
            var pick = Contract(element, "Pick", typeof(string));
            if (pick != null) { Invoke(pick, element, new object[] { value }); return; }
            if (element is VisualElement ve && !ve.IsEnabled) { Error($"{Label(item)} is disabled"); return; }
            switch (element)
            {
                case Picker picker:
                    {
                        int index = Match(picker.Items, value);
                        if (index < 0) { Error($"{Label(item)} has no item \"{value}\" (items: {string.Join(", ", picker.Items)})"); return; }
                        Focus(picker, true);
                        picker.SelectedIndex = index;
                        Focus(picker, false);
                        return;
                    }
                case ListView list:
                    {
                        var rows = _items.Where(i => i.List == list && i.Cell != null).ToList();
                        var row = rows.FirstOrDefault(r => r.RowTexts.Any(t => Same(t, value)) || Same(string.Join(" | ", r.RowTexts), value));
                        if (row == null)
                        {
                            var partial = rows.Where(r => r.RowTexts.Any(t => t.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
                            if (partial.Count == 1) row = partial[0];
                        }
                        if (row == null) { Error($"{Label(item)} has no row \"{value}\""); return; }
                        TapRow(row);
                        return;
                    }
                case WebView web:
                    {
                        // A tap on a link to VALUE: Navigating first; unless cancelled the page
                        // loads (Source, then Navigated), as the Android web view client does.
                        if (value.Length == 0) { Error($"which link? pick {Label(item)} URL"); return; }
                        var source = new UrlWebViewSource { Url = value };
                        var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, value);
                        ((IWebViewController)web).SendNavigating(navigating);
                        if (navigating.Cancel) return;
                        ((IElementController)web).SetValueFromRenderer(WebView.SourceProperty, source);
                        ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, value, WebNavigationResult.Success));
                        return;
                    }
            }
            Error($"{Label(item)} has nothing to pick from");
        }

        static int Match(IList<string> items, string value)
        {
            for (int i = 0; i < items.Count; i++)
                if (Same(items[i], value)) return i;
            var partial = Enumerable.Range(0, items.Count).Where(i => items[i] != null && items[i].IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            return partial.Count == 1 ? partial[0] : -1;
        }

        void Toggle(Item item)
        {
            var toggle = Contract(item.Element, "Toggle");
            if (toggle != null) { Invoke(toggle, item.Element, null); return; }
            if (item.Element is VisualElement ve && !ve.IsEnabled) { Error($"{Label(item)} is disabled"); return; }
            switch (item.Element)
            {
                case Switch sw: sw.IsToggled = !sw.IsToggled; return;
                case CheckBox box: box.IsChecked = !box.IsChecked; return;
            }
            Error($"{Label(item)} cannot be toggled");
        }

        void Back()
        {
            var top = TopPage();
            if (top == null) { Error("no page"); return; }
            if (top.SendBackButtonPressed()) return;
            // With nothing handling back and no modal page, an error is printed and the app stays
            // on screen, whereas Android's default back handling would leave the activity.
            if (top.Navigation.ModalStack.Count > 0)
            {
                var pop = top.Navigation.PopModalAsync();
                pop.ContinueWith(t => Crash(t.Exception.InnerException), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
                Error("nothing to go back to (no modal page open)");
        }

        void Push(string text)
        {
            Type serviceType;
            try
            {
                serviceType = _appAssembly.GetTypes().FirstOrDefault(t => typeof(Firebase.Messaging.FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract);
            }
            catch (ReflectionTypeLoadException e)
            {
                serviceType = e.Types.FirstOrDefault(t => t != null && typeof(Firebase.Messaging.FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract);
            }
            if (serviceType == null) { Error("the app has no FirebaseMessagingService"); return; }
            var service = (Firebase.Messaging.FirebaseMessagingService)Activator.CreateInstance(serviceType);
            var message = new Firebase.Messaging.RemoteMessage(null, text);
            // Firebase calls OnMessageReceived on a worker thread, not the main thread.
            _push = Task.Run(() => service.OnMessageReceived(message));
        }

        // ------------------------------------------------------------------ alerts

        void Open(Dialog dialog)
        {
            lock (_dialogs) _dialogs.Add(dialog);
            Line(dialog.Describe());
        }

        void Answer(string button)
        {
            var dialog = OpenDialog();
            if (dialog == null) { Error("no alert is open"); return; }
            string result = dialog.Answer(button, out bool ok);
            if (!ok) { Error($"the alert has no button \"{button}\": {dialog.Describe()}"); return; }
            lock (_dialogs) _dialogs.Remove(dialog);
            dialog.Complete(result);
        }

        sealed class Dialog
        {
            public AlertArguments Alert;
            public ActionSheetArguments Sheet;
            public PromptArguments Prompt;

            IEnumerable<string> Buttons()
            {
                if (Alert != null) return new[] { Alert.Accept, Alert.Cancel }.Where(b => b != null);
                if (Sheet != null)
                    return (Sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { Sheet.Destruction, Sheet.Cancel }).Where(b => b != null);
                return new[] { Prompt.Accept, Prompt.Cancel }.Where(b => b != null);
            }

            public string Describe()
            {
                var buttons = string.Join(" ", Buttons().Select(b => "[" + b + "]"));
                if (Alert != null) return $"alert: {Quote(Alert.Title)} {Quote(Alert.Message)} {buttons}";
                if (Sheet != null) return $"sheet: {Quote(Sheet.Title)} {buttons}";
                return $"prompt: {Quote(Prompt.Title)} {Quote(Prompt.Message)} {buttons} (answer {Prompt.Cancel}, or the text to enter)";
            }

            /// <summary>The result for a button; for a prompt, any text but Cancel is entered and accepted.</summary>
            public string Answer(string button, out bool ok)
            {
                ok = true;
                if (Prompt != null) return Same(Prompt.Cancel, button) ? null : button;
                var match = Buttons().FirstOrDefault(b => Same(b, button));
                ok = match != null;
                return match;
            }

            public void Complete(string result)
            {
                if (Alert != null) Alert.SetResult(Alert.Accept != null && result == Alert.Accept);
                else if (Sheet != null) Sheet.SetResult(result);
                else Prompt.SetResult(result);
            }
        }

        sealed class Item
        {
            public Element Element;
            public string Name;
            public string Text;
            public TabbedPage Tabs;
            public TapGestureRecognizer Recognizer;
            public ListView List;
            public Cell Cell;
            public int Index;
            public List<string> RowTexts;
        }
    }
}
