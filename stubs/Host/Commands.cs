// The host's commands (one a line on standard input) and its text form of the screen.
//   tap <id>                 click a view (in the open dialog first, else the activity)
//   type <id> <text>         type into a text field (a date picker takes yyyy-mm-dd, a seek bar a number)
//   pick <id> <position>     choose a list or spinner item
//   hold <id> [position]     a long press on a view, or on a list's item
//   press <button text>      press a button of the open dialog
//   link <id> <text>         tap the link with that text in a web view
//   back                     the Back key
//   launch                   open the app from the home screen
//   nfc <hex tag id>         hold an NFC tag to the phone
//   gps <lat> <lon> [altitude] [speed m/s] | gps off | gps on
//   wait <text>              run until the text is on screen (DRABERENXC_WAIT_MS, 30 s; else an error line)
//   sleep <ms>               run the main loop for a time
//   screen                   print the screen
//   quit
// After each command the main loop runs until it is quiet; the screen is printed when it changed, with the
// toasts shown and the notifications that came and went (gone) since the last print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.Nfc;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace DraberenXC.Host
{
    public class Commands
    {
        /// <summary>
        /// The activity type that the launch intent names as its component.
        /// </summary>
        private readonly Type _launcher;
        /// <summary>
        /// Filled only while a printing render runs and emptied before it returns, so it is empty
        /// between calls.
        /// </summary>
        private readonly List<string> _toasts = new List<string>();
        /// <summary>
        /// The text of the last PrintScreen render, whether printed or not, compared against to
        /// skip repeats.
        /// </summary>
        private string _lastScreen;

        public Commands(Type launcher)
        {
            _launcher = launcher;
        }

        public void Launch()
        {
            // A main intent in the launcher category with a new-task flag, as a home screen sends
            // it.
            var intent = new Intent(Intent.ActionMain) { Component = _launcher }.AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
            ActivityThread.StartActivity(intent);
        }

        /// <summary>Runs one command line; false for quit.</summary>
        public bool Run(string line)
        {
            // Blank lines and lines starting with # are neither echoed nor run, and they never end
            // the session.
            if (line.Length == 0 || line.StartsWith("#"))
                return true;
            Console.WriteLine("> " + line);
            // Splits only at the first space so the argument keeps its spaces; "type name John
            // Smith" gives the argument "name John Smith", which is split again below into "name"
            // and "John Smith".
            var parts = line.Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            var print = true;
            switch (parts[0])
            {
                case "tap":
                    Tap(argument);
                    break;
                case "type":
                    var space = argument.IndexOf(' ');
                    // With no space the whole argument is the id and the text is empty, which for
                    // a text field only clears it.
                    Type(space < 0 ? argument : argument.Substring(0, space), space < 0 ? string.Empty : argument.Substring(space + 1));
                    break;
                case "pick":
                case "hold":
                    // pick and hold parse alike; a missing position becomes -1, which hold takes
                    // as a long press on the view itself and pick, on a list, reports as a missing
                    // item.
                    var pick = argument.Split(' ');
                    Pick(pick[0], pick.Length > 1 ? int.Parse(pick[1]) : -1, parts[0] == "hold");
                    break;
                case "press":
                    Press(argument);
                    break;
                case "link":
                    var gap = argument.IndexOf(' ');
                    Link(gap < 0 ? argument : argument.Substring(0, gap), gap < 0 ? string.Empty : argument.Substring(gap + 1));
                    break;
                case "back":
                    ActivityThread.PressBack();
                    break;
                case "launch":
                    // The launcher activity is started only when no activity exists; otherwise the
                    // existing task comes to the front.
                    if (ActivityThread.Activities.Count == 0)
                        Launch();
                    else
                        ActivityThread.BringToFront();
                    break;
                case "nfc":
                    // The hex text becomes the tag id; the message is printed when DiscoverTag
                    // returns false.
                    if (!NfcAdapter.DiscoverTag(Hex(argument)))
                        Console.WriteLine("nfc: no app took the tag");
                    break;
                case "gps":
                    Gps(argument);
                    break;
                case "wait":
                    // Pending work settles first, then the loop runs until the rendered screen
                    // contains the text. That render takes no toasts, so it matches views, dialogs
                    // and active notifications and leaves the toasts for the next print.
                    Program.RunUntilQuiet();
                    if (!Program.RunFor(Program.Setting("DRABERENXC_WAIT_MS", 30000), () => Render(false).Contains(argument)))
                        Console.WriteLine("error: timed out waiting for \"" + argument + "\"");
                    break;
                case "sleep":
                    Program.RunFor(int.Parse(argument));
                    break;
                case "screen":
                    Program.RunUntilQuiet();
                    // Prints even an unchanged screen; print is cleared so the common step below
                    // does not print it a second time.
                    PrintScreen(true);
                    print = false;
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("error: unknown command " + parts[0]);
                    print = false;
                    break;
            }
            // Every other command except quit and unknown ones, wait and sleep included, runs the
            // loop until quiet and prints only a changed screen.
            if (print)
            {
                Program.RunUntilQuiet();
                PrintScreen(false);
            }
            return true;
        }

        /// <summary>
        /// Renders with toasts taken, so each toast and each notification that came and went
        /// appears in exactly one printed screen; always forces output even when the text equals
        /// the last render.
        /// </summary>
        public void PrintScreen(bool always)
        {
            var screen = Render(true);
            if (always || screen != _lastScreen)
                Console.Write(screen);
            _lastScreen = screen;
        }

        /// <summary>
        /// Resolves an id name, with or without a leading #, to its resource id; an unknown name
        /// gives 0, which Find treats as no view.
        /// </summary>
        private static int IdOf(string name)
        {
            try
            {
                return Android.ResourceTable.Id("id", name.TrimStart('#'), false);
            }
            catch (Android.Content.Res.Resources.NotFoundException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The last dialog in the thread's list that belongs to the activity in front, or null;
        /// dialogs of other activities are never searched.
        /// </summary>
        private static Dialog TopDialog
        {
            get { return ActivityThread.Dialogs.LastOrDefault(d => d.Owner == ActivityThread.CurrentActivity); }
        }

        /// <summary>The shown view with that id: in the open dialog first, else in the activity.</summary>
        private static View Find(string name)
        {
            var id = IdOf(name);
            // The dialog is searched first, and the activity only when the dialog has no such view
            // and nothing outside the app is in front, so views behind the home screen cannot be
            // reached.
            var view = id == 0 ? null : TopDialog?.FindViewById(id) ?? (ActivityThread.Outside == null ? ActivityThread.CurrentActivity?.FindViewById(id) : null);
            // A view that exists but is not shown counts as absent; a disabled view is refused
            // with its own message, so no command built on Find reaches a disabled view.
            if (view == null || !view.IsShown)
            {
                Console.WriteLine("error: no view #" + name.TrimStart('#') + " on screen");
                return null;
            }
            if (!view.Enabled)
            {
                Console.WriteLine("error: #" + name.TrimStart('#') + " is disabled");
                return null;
            }
            return view;
        }

        private static void Tap(string name)
        {
            var view = Find(name);
            if (view == null)
                return;
            // Focus comes first, as a touch gives it, so the view has focus when its click runs.
            view.RequestFocus();
            view.PerformClick();
        }

        private static void Link(string name, string text)
        {
            // A view that is not a web view also ends in the no-link message. Otherwise the first
            // <a href> in the page HTML whose text, HTML-decoded and trimmed, equals the given
            // text is taken.
            var view = Find(name) as WebView;
            var link = view == null ? null : Regex.Matches(view.Data ?? string.Empty, "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                .FirstOrDefault(m => Html.FromHtml(m.Groups[2].Value).ToString().Trim() == text);
            if (link == null)
                Console.WriteLine("error: no link \"" + text + "\" on #" + name);
            else
                view.FollowLink(new Uri(new Uri(view.Url), Html.FromHtml(link.Groups[1].Value).ToString()).ToString());
        }

        private static void Type(string name, string text)
        {
            var view = Find(name);
            switch (view)
            {
                case null:
                    return;
                case DatePicker picker:
                    // The text must match yyyy-MM-dd exactly, e.g. 2024-03-09; ParseExact throws
                    // on any other form.
                    picker.DateTime = DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return;
                case SeekBar seekBar:
                    seekBar.Drag(int.Parse(text, CultureInfo.InvariantCulture));
                    return;
                // Only a text view with an editable buffer takes typing; any other view type falls
                // to the error below.
                case TextView textView when textView.EditableText != null:
                    textView.RequestFocus();
                    var editable = textView.EditableText;
                    // The old text is cleared, then each character is inserted on its own, at an
                    // EditText's selection start or at the end of the buffer, as typing one key at
                    // a time would do.
                    if (editable.Length() > 0)
                        editable.Clear();
                    foreach (var c in text)
                    {
                        var at = textView is EditText edit ? edit.SelectionStart : editable.Length();
                        editable.Insert(at, c.ToString());
                    }
                    return;
                default:
                    Console.WriteLine("error: #" + name + " does not take text");
                    return;
            }
        }

        private static void Pick(string name, int position, bool hold = false)
        {
            var found = Find(name);
            // hold without a position long-presses the view itself, of any kind; a null view is
            // passed over because Find has already printed the error.
            if (hold && position < 0)
            {
                found?.PerformLongClick();
                return;
            }
            var view = found as AdapterView;
            // A view that is not an adapter view ends the command with no further message.
            if (view == null)
                return;
            // Positions run from 0 to Count - 1, so a list of five items accepts 0 to 4.
            if (position < 0 || position >= view.Count)
            {
                Console.WriteLine("error: #" + name + " has no item " + position);
                return;
            }
            // The child at the same index is passed as the row view and the position doubles as
            // the row id; a spinner is changed by selection instead of an item click.
            if (hold)
                view.PerformItemLongClick(view.GetChildAt(position), position, position);
            else if (view is Spinner spinner)
                spinner.SetSelection(position);
            else
                view.PerformItemClick(view.GetChildAt(position), position, position);
        }

        /// <summary>
        /// Matches the shown buttons of the top dialog by trimmed text with case ignored, so "ok"
        /// presses a button labelled " OK"; a disabled match is refused rather than clicked.
        /// </summary>
        private static void Press(string text)
        {
            var dialog = TopDialog;
            var button = dialog == null ? null : Buttons(dialog).FirstOrDefault(b => string.Equals(b.Text?.Trim(), text, StringComparison.OrdinalIgnoreCase));
            if (button == null)
                Console.WriteLine("error: no dialog button \"" + text + "\"");
            else if (!button.Enabled)
                Console.WriteLine("error: the button \"" + text + "\" is disabled");
            else
                button.PerformClick();
        }

        private static IEnumerable<Button> Buttons(Dialog dialog)
        {
            // Every shown Button under the dialog's decor view in depth-first order, so Press
            // takes the first one in tree order when labels repeat.
            return Descendants(dialog.Window.DecorView).OfType<Button>().Where(b => b.IsShown);
        }

        /// <summary>
        /// Yields the view itself, then each child subtree in child order; views that are not
        /// groups yield only themselves.
        /// </summary>
        private static IEnumerable<View> Descendants(View view)
        {
            yield return view;
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Descendants(group.GetChildAt(i)))
                        yield return child;
                }
            }
        }

        /// <summary>
        /// off and on switch GPS; anything else is two to four invariant-culture numbers, latitude,
        /// longitude, then optional altitude and speed, so "52.1 4.3 10" sets altitude 10 and no
        /// speed.
        /// </summary>
        private static void Gps(string argument)
        {
            if (argument == "off" || argument == "on")
            {
                LocationManager.SetGpsEnabled(argument == "on");
                return;
            }
            var values = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            LocationManager.SetLocation(values[0], values[1], values.Length > 2 ? values[2] : (double?)null, values.Length > 3 ? (float)values[3] : (float?)null);
        }

        private static byte[] Hex(string text)
        {
            // Non-hex characters such as colons and spaces are dropped and the rest read in pairs,
            // so "04:A2:1F" gives 0x04, 0xA2, 0x1F; an odd last digit is ignored.
            var digits = new string(text.Where(Uri.IsHexDigit).ToArray());
            return Enumerable.Range(0, digits.Length / 2).Select(i => Convert.ToByte(digits.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>The screen as text: the activity in front and its shown views, open dialogs, toasts, notifications.</summary>
        private string Render(bool takeToasts)
        {
            var text = new StringBuilder();
            var activity = ActivityThread.CurrentActivity;
            // Outside the app only a heading line is written, with no views or dialogs; the home
            // screen is named, any other intent is shown by its ToString.
            if (ActivityThread.Outside != null)
            {
                var outside = ActivityThread.Outside;
                text.AppendLine("== outside the app: " + (outside.Categories.Contains(Intent.CategoryHome) ? "home screen" : outside.ToString()));
            }
            else if (activity == null)
            {
                text.AppendLine("== no activity (the app is closed)");
            }
            else
            {
                text.AppendLine("== " + activity.GetType().Name + (activity.Title != null ? " \"" + activity.Title + "\"" : string.Empty));
                Write(text, activity.Window.DecorView, 0);
                // Dialogs follow the activity's views, in list order, and only those owned by that
                // activity.
                foreach (var dialog in ActivityThread.Dialogs.Where(d => d.Owner == activity))
                    WriteDialog(text, dialog);
            }
            // The toasts are taken only when printing, so a wait's render leaves them for the next
            // print.
            if (takeToasts)
                _toasts.AddRange(ActivityThread.TakeToasts());
            foreach (var toast in _toasts)
                text.AppendLine("toast: " + toast);
            if (takeToasts)
                _toasts.Clear();
            // Notifications posted since the last print that are no longer active are marked gone;
            // Distinct keeps one line per notification however often it was posted. A non-printing
            // render takes nothing and lists only active ones.
            var posted = takeToasts ? ActivityThread.NotificationManager.TakePosted() : new List<Notification>();
            var active = ActivityThread.NotificationManager.Active;
            foreach (var notification in posted.Distinct().Except(active))
                text.AppendLine("notification: " + notification.Title + ": " + notification.Text + " (gone)");
            foreach (var notification in active)
                text.AppendLine("notification: " + notification.Title + ": " + notification.Text);
            return text.ToString();
        }

        private static void WriteDialog(StringBuilder text, Dialog dialog)
        {
            var alert = dialog as AlertDialog;
            // An AlertDialog's title, else its custom title when that is a TextView; other dialogs
            // get a bare heading.
            var title = alert?.Title ?? (alert?.CustomTitle as TextView)?.Text;
            text.AppendLine("== dialog" + (string.IsNullOrEmpty(title) ? string.Empty : " \"" + title + "\""));
            if (!string.IsNullOrEmpty(alert?.Message))
                text.AppendLine("  " + alert.Message.Replace("\n", "\n  "));
            // The alert's own buttons are skipped in the tree walk and listed once on the buttons
            // line, e.g. buttons: [Cancel] [OK (disabled)].
            var buttons = alert?.Buttons.ToList() ?? new List<Button>();
            Write(text, dialog.Window.DecorView, 0, buttons);
            if (buttons.Any(b => b.IsShown))
                text.AppendLine("  buttons: " + string.Join(" ", buttons.Where(b => b.IsShown).Select(b => "[" + b.Text + (b.Enabled ? string.Empty : " (disabled)") + "]")));
        }

        /// <summary>One line for each shown view that says something; plain layouts only nest their children.</summary>
        private static void Write(StringBuilder text, View view, int depth, ICollection<Button> skip = null)
        {
            // A view that is not Visible is left out together with its whole subtree, and so is
            // any button in skip.
            if (view.Visibility != ViewStates.Visible || skip != null && skip.Contains(view))
                return;
            var line = Describe(view);
            // Only a described view takes a line and deepens the indent by two spaces; plain
            // layouts add neither, so their children line up at the layout's own depth.
            if (line != null)
            {
                text.Append(' ', 2 * depth + 2).AppendLine(line);
                depth++;
            }
            if (view is AdapterView list)
            {
                for (var i = 0; i < list.ChildCount; i++)
                {
                    // Each list row becomes one line joining the values of its shown views (or of
                    // views with no parent) with " | ", e.g. [0] "Alice" | "12"; rows are not
                    // walked further.
                    var row = Descendants(list.GetChildAt(i)).Where(v => v.IsShown || v.Parent == null).Select(Value).Where(v => v != null);
                    text.Append(' ', 2 * depth + 2).AppendLine((list is Spinner ? "selected: " : "[" + i + "] ") + string.Join(" | ", row));
                }
                return;
            }
            // Web views are not descended into, since Value already gives their page.
            if (view is ViewGroup group && !(view is WebView))
            {
                for (var i = 0; i < group.ChildCount; i++)
                    Write(text, group.GetChildAt(i), depth, skip);
            }
        }

        /// <summary>
        /// A view gets a line when it has an id name, a value or a state, or is an adapter view; a
        /// disabled button with id ok and text OK gives Button #ok "OK" (disabled).
        /// </summary>
        private static string Describe(View view)
        {
            var id = NameOf(view.Id);
            var value = Value(view);
            var states = new List<string>();
            if (!view.Enabled)
                states.Add("disabled");
            if (view.Selected)
                states.Add("selected");
            if (view is CompoundButton compound)
                states.Add(compound.Checked ? "checked" : "unchecked");
            // The hint shows only while the text is empty.
            if (view is TextView hinted && !string.IsNullOrEmpty(hinted.Hint) && string.IsNullOrEmpty(hinted.Text))
                states.Add("hint \"" + hinted.Hint + "\"");
            if (view is AdapterView adapterView)
                states.Add(adapterView.Count + " items");
            if (view is MapView map)
                states.Add(DescribeMap(map));
            var interesting = id != null || value != null || states.Count > 0 || view is AdapterView;
            if (!interesting)
                return null;
            return view.GetType().Name + (id != null ? " #" + id : string.Empty) + (value != null ? " " + value : string.Empty)
                + (states.Count > 0 ? " (" + string.Join(", ", states) + ")" : string.Empty);
        }

        /// <summary>What a view shows: its text, image, progress, date or page.</summary>
        private static string Value(View view)
        {
            // The first matching case wins, so a view that is both a TextView and another listed
            // type is described by its text.
            switch (view)
            {
                case TextView textView:
                    if (string.IsNullOrEmpty(textView.Text))
                        return null;
                    // A text whose input type has either password variation bit set shows one *
                    // per character; newlines appear as \n.
                    var password = (textView.InputType & (InputTypes.TextVariationPassword | InputTypes.NumberVariationPassword)) != 0;
                    return "\"" + (password ? new string('*', textView.Text.Length) : textView.Text.Replace("\n", "\\n")) + "\"";
                case ImageView imageView:
                    // A bitmap with no resource name is shown by size, e.g. picture 640x480; a
                    // named drawable shows as @name, and any other image gives no value.
                    if (imageView.Drawable is BitmapDrawable picture && imageView.Drawable.Name == null)
                        return "picture " + picture.Bitmap.Width + "x" + picture.Bitmap.Height;
                    return imageView.Drawable?.Name != null ? "@" + imageView.Drawable.Name : null;
                case ProgressBar progressBar:
                    // A plain ProgressBar or an indeterminate one shows busy; a determinate
                    // subclass shows progress over max, e.g. 30/100.
                    return progressBar.Indeterminate || view.GetType() == typeof(ProgressBar) ? "busy" : progressBar.Progress + "/" + progressBar.Max;
                case DatePicker datePicker:
                    return datePicker.DateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case WebView webView:
                    var page = Html.FromHtml(webView.Data ?? string.Empty).ToString().Trim().Replace("\n", " ");
                    // The page is reduced to text with newlines flattened to spaces and cut after
                    // 200 characters with "..." added.
                    return (webView.Url ?? string.Empty) + " \"" + (page.Length > 200 ? page.Substring(0, 200) + "..." : page) + "\"";
                default:
                    return null;
            }
        }

        private static string DescribeMap(MapView view)
        {
            var map = view.Map;
            var text = new StringBuilder();
            var lines = map.Polylines;
            // For example: 2 lines (57 points), marker "Start" (52.1,4.3), camera (52.1,4.3), with
            // showing and the corners added after a bounds update.
            text.Append(lines.Count + " lines (" + lines.Sum(l => l.Points.Count) + " points)");
            foreach (var marker in map.Markers)
                text.Append(", marker \"" + marker.Title?.Trim() + "\" " + marker.Position);
            text.Append(", camera " + map.CameraPosition.Target);
            if (map.CameraBounds != null)
                text.Append(" showing " + map.CameraBounds.Southwest + "-" + map.CameraBounds.Northeast);
            return text.ToString();
        }

        /// <summary>
        /// Gives null for id 0 or an id the resources do not know, so such views print no #name.
        /// </summary>
        private static string NameOf(int id)
        {
            if (id == 0)
                return null;
            try
            {
                return Application.Context.Resources.GetResourceEntryName(id);
            }
            catch (Android.Content.Res.Resources.NotFoundException)
            {
                return null;
            }
        }
    }
}
