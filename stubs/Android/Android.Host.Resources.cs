// Stands in for Android's resource system (aapt's compiled resources, the layout and menu inflaters): reads the app's Resources/ XML at run time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.Host
{
    // The app's resources: ids from its Resource class (by reflection), values, layouts and menus from Resources/.
    public class AppResources
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";

        readonly string dir;
        readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Ids for @+id names missing from the Resource class are handed out here at run time,
        /// counting up from this value; aapt fixes every id when it builds.
        /// </summary>
        int nextId = 0x7f7f0000;

        public AppResources(Assembly app, string resourcesDir, string resourceClass = "Bellanex.Client.AndroidClient.Resource")
        {
            dir = resourcesDir;
            var resource = app.GetType(resourceClass) ?? throw new InvalidOperationException(resourceClass + " not in " + app.GetName().Name);
            foreach (var kind in resource.GetNestedTypes())
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    Add(kind.Name, field.Name, (int)field.GetValue(null));
            // Only the plain values folder is read, and qualified folders such as values-night or
            // values-de are ignored; Android picks among them by the device's configuration.
            foreach (var file in Directory.Exists(Path.Combine(dir, "values")) ? Directory.GetFiles(Path.Combine(dir, "values"), "*.xml") : new string[0])
                foreach (var e in XDocument.Load(file).Root.Elements())
                    values[(e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName) + "/" + (string)e.Attribute("name")] =
                        e.HasElements ? string.Join("\n", e.Elements().Select(x => x.Value)) : e.Value;
            foreach (var type in typeof(View).Assembly.GetTypes().Concat(app.GetTypes()).Where(t => typeof(View).IsAssignableFrom(t)))
                viewTypes[type.FullName.Replace('+', '.')] = type;
        }

        void Add(string kind, string name, int id)
        {
            if (!names.TryGetValue(kind, out var byId)) { names[kind] = byId = new Dictionary<int, string>(); ids[kind] = new Dictionary<string, int>(); }
            byId[id] = name;
            ids[kind][name] = id;
        }

        public string Name(string kind, int id) => names.TryGetValue(kind, out var byId) && byId.TryGetValue(id, out var name) ? name : null;

        public int Id(string kind, string name, bool create = false)
        {
            if (ids.TryGetValue(kind, out var byName) && byName.TryGetValue(name, out var id)) return id;
            if (!create) return 0;
            Add(kind, name, id = nextId++);
            return id;
        }

        string Value(string kind, int id)
        {
            var name = Name(kind == "string-array" ? "Array" : char.ToUpperInvariant(kind[0]) + kind.Substring(1), id);
            return Value(kind, name) ?? throw new Content.Res.Resources.NotFoundException($"{kind} resource 0x{id:x8} ({name ?? "no name"}) not in {dir}/values");
        }

        string Value(string kind, string name) => name != null && values.TryGetValue(kind + "/" + name, out var v) ? v : null;

        public string String(int id) => Unescape(Value("string", id));

        public string String(int id, object[] args) => Format(String(id), args);

        public int Color(int id) => ParseColor(Value("color", id));

        // "@string/x" and "@color/x" resolve; other text stays as it is.
        public string Text(string text)
        {
            if (text == null || !text.StartsWith("@")) return text;
            var parts = text.TrimStart('@', '+').Split('/');
            return parts[0] == "string" ? Unescape(Value("string", parts[1]) ?? throw new Content.Res.Resources.NotFoundException("string resource " + parts[1] + " not in " + dir + "/values")) : text;
        }

        int ParseColor(string text)
        {
            text = text.Trim();
            if (text.StartsWith("@color/")) return ParseColor(Value("color", text.Substring(7)) ?? throw new Content.Res.Resources.NotFoundException(text));
            var hex = text.TrimStart('#');
            if (hex.Length <= 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            var argb = Convert.ToUInt32(hex, 16);
            return (int)(hex.Length == 6 ? argb | 0xff000000 : argb);
        }

        static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
            return Regex.Replace(text, @"\\(u[0-9a-fA-F]{4}|.)", m => m.Groups[1].Value switch
            {
                "n" => "\n", "t" => "\t",
                var u when u.Length == 5 => ((char)Convert.ToInt32(u.Substring(1), 16)).ToString(),
                var c => c
            });
        }

        // Java's format (%s, %d, %1$s, %.2f) applied with .NET's formatting.
        static string Format(string format, object[] args)
        {
            var next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sSdfxXc%n])", m =>
            {
                var conversion = m.Groups[5].Value;
                if (conversion == "%") return "%";
                if (conversion == "n") return "\n";
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                object value = arg is Java.Lang.JavaValue<int> i ? i.Value : arg is Java.Lang.JavaValue<long> l ? l.Value
                    : arg is Java.Lang.JavaValue<double> d ? d.Value : arg is Java.Lang.JavaValue<float> f ? (object)f.Value : arg;
                var text = conversion switch
                {
                    "d" => string.Format(m.Groups[2].Value.Contains(',') ? "{0:N0}" : "{0}", value),
                    "f" => string.Format("{0:F" + (m.Groups[4].Success ? m.Groups[4].Value : "6") + "}", value),
                    "x" => string.Format("{0:x}", value),
                    "X" => string.Format("{0:X}", value),
                    "S" => value?.ToString().ToUpperInvariant() ?? "NULL",
                    _ => value?.ToString() ?? "null"
                };
                var width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                return m.Groups[2].Value.Contains('-') ? text.PadRight(width) : text.PadLeft(width, m.Groups[2].Value.Contains('0') ? '0' : ' ');
            });
        }

        XElement Load(string folder, string kind, int id)
        {
            var name = Name(kind, id) ?? throw new Content.Res.Resources.NotFoundException($"{folder} resource 0x{id:x8} not in the Resource class");
            var file = Path.Combine(dir, folder, name + ".xml");
            if (!File.Exists(file)) throw new Content.Res.Resources.NotFoundException($"{folder} {name}: no {file}");
            return XDocument.Load(file).Root;
        }

        public XElement Xml(int id) => Load("xml", "Xml", id);

        public View Inflate(int layout, Context context, ViewGroup root, bool attach)
        {
            var xml = Load("layout", "Layout", layout);
            // A merge layout's children go into root even when attach is false; Android's inflater
            // throws an InflateException unless root is given and attach is true.
            if (xml.Name.LocalName == "merge")
            {
                Children(xml, root, context);
                return root;
            }
            var view = Build(xml, context);
            if (attach) root.AddView(view);
            return attach ? root : view;
        }

        void Children(XElement xml, ViewGroup parent, Context context)
        {
            foreach (var e in xml.Elements())
            {
                // A fragment tag is skipped, so no fragment is created; Android's inflater
                // instantiates the named fragment in its place.
                if (e.Name.LocalName == "requestFocus" || e.Name.LocalName == "fragment") continue;
                if (e.Name.LocalName == "include")
                {
                    var layout = ((string)e.Attribute("layout")).Split('/')[1];
                    var included = Inflate(Id("Layout", layout), context, parent, false);
                    if (included != parent) { SetId(included, (string)e.Attribute(AndroidNs + "id")); parent.AddView(included); }
                    continue;
                }
                parent.AddView(Build(e, context));
            }
        }

        View Build(XElement xml, Context context)
        {
            var tag = xml.Name.LocalName == "view" ? (string)xml.Attribute("class") : xml.Name.LocalName;
            // Java packages under the names of their .NET bindings
            var java = tag.Contains('.') ? tag.Replace("android.view.", "android.views.").Replace("android.support.constraint.", "android.support.constraints.") : null;
            if (!viewTypes.TryGetValue(java ?? "android.widget." + tag, out var type) && !viewTypes.TryGetValue(java ?? "android.views." + tag, out type)
                && !viewTypes.TryGetValue(java ?? "android.webkit." + tag, out type))
                throw new InflateException("layout: no view class " + tag);
            var view = (View)Activator.CreateInstance(type, context);
            SetId(view, (string)xml.Attribute(AndroidNs + "id"));
            string Attr(string name) => (string)xml.Attribute(AndroidNs + name);
            // Only the attributes read below take effect; sizes, margins, padding, styles, onClick
            // handlers and the rest are ignored, unlike Android's inflater.
            var visibility = Attr("visibility");
            if (visibility != null) view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (Attr("enabled") == "false") view.Enabled = false;
            if (view is Widget.TextView text)
            {
                if (Attr("text") != null) text.Text = Text(Attr("text"));
                if (Attr("hint") != null) text.Hint = Text(Attr("hint"));
                // Any inputType that names a password, numberPassword included, becomes text
                // password (0x81), and other input types are not set; Android maps each one to its
                // own flags.
                if (Attr("inputType")?.Contains("Password") == true) text.InputType = 0x81;
            }
            if (view is Widget.CompoundButton compound && Attr("checked") == "true") compound.Checked = true;
            if (view is Support.Design.Widget.TextInputLayout input && Attr("hint") != null) input.Hint = Text(Attr("hint"));
            if (view is Support.Design.Widget.BottomNavigationView navigation && (string)xml.Attribute(AppNs + "menu") != null)
            {
                var items = (Support.V7.View.Menu.MenuBuilder)navigation.Menu;
                InflateMenu(Id("Menu", ((string)xml.Attribute(AppNs + "menu")).Split('/')[1]), items);
                if (items.Items.Count > 0) navigation.SelectedItemId = items.Items[0].SetChecked(true).ItemId;
            }
            if (view is ViewGroup group) Children(xml, group, context);
            if (view is Support.Design.Widget.TextInputLayout layout) layout.EditText = layout.Children.OfType<Widget.EditText>().FirstOrDefault();
            return view;
        }

        void SetId(View view, string id)
        {
            if (id != null) view.Id = Id("Id", id.Split('/')[1], true);
        }

        public void InflateMenu(int menu, Support.V7.View.Menu.MenuBuilder into)
        {
            void Items(XElement xml)
            {
                foreach (var e in xml.Elements())
                {
                    // Android's MenuInflater applies a group's visible, enabled and
                    // checkableBehavior to its items; here the group only adds its items.
                    if (e.Name.LocalName == "group") { Items(e); continue; }
                    if (e.Name.LocalName != "item") continue;
                    var id = (string)e.Attribute(AndroidNs + "id");
                    var item = into.Add(id == null ? 0 : Id("Id", id.Split('/')[1], true), Text((string)e.Attribute(AndroidNs + "title")));
                    item.SetVisible((string)e.Attribute(AndroidNs + "visible") != "false");
                    item.SetChecked((string)e.Attribute(AndroidNs + "checked") == "true");
                    var actionView = (string)e.Attribute(AppNs + "actionViewClass");
                    if (actionView != null && viewTypes.TryGetValue(actionView, out var type)) item.ActionView = (View)Activator.CreateInstance(type, into.Context);
                    var provider = (string)e.Attribute(AppNs + "actionProviderClass");
                    if (provider == "android.support.v7.widget.ShareActionProvider") item.ActionProvider = new Support.V7.Widget.ShareActionProvider();
                    // A submenu's items are added flat to this same menu; Android builds a SubMenu
                    // under the item instead.
                    foreach (var sub in e.Elements("menu")) Items(sub);
                }
            }
            Items(Load("menu", "Menu", menu));
        }
    }
}
