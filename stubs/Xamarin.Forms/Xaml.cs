// Stand-in for Xamarin.Forms.Xaml: the XAML loader behind LoadFromXaml. It builds the element tree from a
// page's .xaml (an embedded resource found by its x:Class): elements by type name from the forms xmlns and
// clr-namespace xmlns, attributes converted to property types, events wired to the code-behind, property
// elements and content properties, DataTemplate, resources, x:Name, {Binding}, {StaticResource}, {x:Static}.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The options argument is dropped and no XamlCompilationOptions property is kept, unlike
        /// Xamarin.Forms, whose attribute stores the choice.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions options) { }
    }

    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XamlLoader.Load(view, XamlLoader.Find(callingType));
            return view;
        }
    }

    public static class XamlLoader
    {
        const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string XNs2006 = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly ConcurrentDictionary<Assembly, Dictionary<string, XDocument>> byClass = new ConcurrentDictionary<Assembly, Dictionary<string, XDocument>>();

        /// <summary>The XAML whose x:Class is the given type, among the type's assembly's .xaml resources.</summary>
        internal static XElement Find(Type type)
        {
            var docs = byClass.GetOrAdd(type.Assembly, a =>
            {
                var map = new Dictionary<string, XDocument>();
                foreach (var name in a.GetManifestResourceNames().Where(n => n.EndsWith(".xaml")))
                    using (var stream = a.GetManifestResourceStream(name))
                    {
                        var doc = XDocument.Load(stream);
                        var cls = XAttr(doc.Root, "Class");
                        if (cls != null) map[cls] = doc;
                    }
                return map;
            });
            if (!docs.TryGetValue(type.FullName, out var found)) throw new InvalidOperationException("No XAML resource for " + type.FullName);
            return found.Root;
        }

        static string XAttr(XElement el, string name) => (string)el.Attribute(XName.Get(name, XNs)) ?? (string)el.Attribute(XName.Get(name, XNs2006));
        static bool IsX(XName name) => name.NamespaceName == XNs || name.NamespaceName == XNs2006;

        class Scope
        {
            public object Root;
            public object Page; // the root of the XAML file, whose methods handle the events of its templates' copies
            public Dictionary<string, object> Names = new Dictionary<string, object>();
            public List<ResourceDictionary> Resources = new List<ResourceDictionary>();
        }

        internal static void Load(object root, XElement el)
        {
            var scope = new Scope { Root = root };
            if (root is Element e) e.NameScope = scope.Names;
            Fill(root, el, scope);
        }

        static object Create(XElement el, Scope scope)
        {
            var type = ResolveType(el.Name);
            if (!el.HasElements && !string.IsNullOrWhiteSpace(el.Value) && (type.IsValueType || type == typeof(string)))
                return ConvertString(el.Value.Trim(), type);
            if (type == typeof(DataTemplate))
            {
                var content = el.Elements().FirstOrDefault();
                var outer = scope.Resources.ToList();
                return new DataTemplate(() =>
                {
                    var inner = new Scope { Resources = outer, Page = scope.Page ?? scope.Root };
                    var made = Create(content, inner);
                    inner.Root = made;
                    if (made is Element me && me.NameScope == null) me.NameScope = inner.Names;
                    return made;
                });
            }
            var obj = Activator.CreateInstance(type);
            Fill(obj, el, scope);
            return obj;
        }

        static void Fill(object obj, XElement el, Scope scope)
        {
            var type = obj.GetType();
            if (obj is VisualElement ve) scope.Resources.Insert(0, ve.Resources);
            if (obj is Application app) scope.Resources.Insert(0, app.Resources);
            // Resources first, so that attributes and content can use them.
            foreach (var child in el.Elements().Where(c => c.Name.LocalName.EndsWith(".Resources")))
                SetPropertyElement(obj, child, scope);
            foreach (var attr in el.Attributes())
            {
                if (attr.IsNamespaceDeclaration) continue;
                if (IsX(attr.Name))
                {
                    if (attr.Name.LocalName == "Name")
                    {
                        scope.Names[attr.Value] = obj;
                        scope.Root?.GetType().GetField(attr.Value, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.SetValue(scope.Root, obj);
                        if (obj is Element named && named.StyleId == null) named.StyleId = attr.Value;
                    }
                    continue;
                }
                SetMember(obj, attr.Name.LocalName, attr.Value, scope);
            }
            foreach (var child in el.Elements())
            {
                // x:Arguments is skipped, and objects are then made by their parameterless
                // constructor in Create, whereas Xamarin.Forms passes those arguments to a
                // matching constructor.
                if (IsX(child.Name) && child.Name.LocalName == "Arguments") continue;
                if (child.Name.LocalName.EndsWith(".Resources")) continue;
                if (child.Name.LocalName.Contains('.')) SetPropertyElement(obj, child, scope);
                else
                {
                    var content = type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
                    if (obj is ResourceDictionary rd) { AddResource(rd, child, scope); continue; }
                    if (content == null) throw new InvalidOperationException($"{type.Name} has no content property for <{child.Name.LocalName}>");
                    AssignProperty(obj, BindableObject.FindProperty(type, content), new[] { child }, scope);
                }
            }
            if (!el.HasElements && !string.IsNullOrWhiteSpace(el.Value))
            {
                var content = type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
                if (content != null) SetMember(obj, content, el.Value.Trim(), scope);
            }
            if (obj is VisualElement) scope.Resources.Remove(((VisualElement)obj).Resources);
        }

        static void AddResource(ResourceDictionary rd, XElement child, Scope scope)
        {
            var key = XAttr(child, "Key");
            var value = Create(child, scope);
            if (value is ResourceDictionary merged) { foreach (var kv in merged) rd[kv.Key] = kv.Value; return; }
            // A resource without x:Key is stored under its element name, so a keyless Style lands
            // under "Style"; Xamarin.Forms keys an implicit Style by its TargetType's full name
            // and rejects other resources that lack a key.
            rd[key ?? child.Name.LocalName] = value;
        }

        static void SetPropertyElement(object obj, XElement child, Scope scope)
        {
            var name = child.Name.LocalName.Substring(child.Name.LocalName.LastIndexOf('.') + 1);
            var prop = BindableObject.FindProperty(obj.GetType(), name);
            if (prop == null)
            {
                // An attached property written as an element, such as <Grid.Row>.
                var owner = ResolveType(XName.Get(child.Name.LocalName.Substring(0, child.Name.LocalName.LastIndexOf('.')), child.Name.NamespaceName));
                var bp = owner.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as BindableProperty;
                if (bp == null) throw new InvalidOperationException($"No property {child.Name.LocalName}");
                ((BindableObject)obj).SetValue(bp, Create(child.Elements().First(), scope));
                return;
            }
            AssignProperty(obj, prop, child.Elements().ToArray(), scope);
        }

        static void AssignProperty(object obj, PropertyInfo prop, XElement[] children, Scope scope)
        {
            var current = prop.GetValue(obj);
            if (current is ResourceDictionary rd)
            {
                foreach (var c in children) AddResource(rd, c, scope);
                return;
            }
            if (current is IList list && !(prop.PropertyType.IsArray))
            {
                foreach (var c in children) list.Add(Create(c, scope));
                return;
            }
            var value = Create(children.Single(), scope);
            prop.SetValue(obj, BindableObject.Convert(value, prop.PropertyType));
        }

        static void SetMember(object obj, string name, string value, Scope scope)
        {
            var type = obj.GetType();
            if (name.Contains('.'))
            {
                // Attached property: Owner.Property="value".
                var parts = name.Split('.');
                var owner = ResolveType(XName.Get(parts[0], "http://xamarin.com/schemas/2014/forms"));
                var bp = owner.GetField(parts[1] + "Property", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as BindableProperty;
                if (bp != null && obj is BindableObject target) SetBindable(target, bp, value, scope);
                return;
            }
            var ev = type.GetEvent(name);
            if (ev != null)
            {
                var method = (scope.Root ?? scope.Page).GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) throw new InvalidOperationException($"No method {value} for event {name}");
                ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, scope.Root ?? scope.Page, method));
                return;
            }
            var bindable = type.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;
            if (bindable != null && obj is BindableObject bo) { SetBindable(bo, bindable, value, scope); return; }
            var prop = BindableObject.FindProperty(type, name);
            // This and the loader's other errors are InvalidOperationException (a missing resource
            // key is KeyNotFoundException), whereas Xamarin.Forms reports XAML errors as
            // XamlParseException.
            if (prop == null) throw new InvalidOperationException($"{type.Name} has no property {name}");
            var v = IsExtension(value) ? Extension(value, scope) : ConvertString(value, prop.PropertyType);
            if (v is BindingBase && !typeof(BindingBase).IsAssignableFrom(prop.PropertyType)) throw new InvalidOperationException($"{type.Name}.{name} is not bindable");
            prop.SetValue(obj, BindableObject.Convert(v, prop.PropertyType));
        }

        static void SetBindable(BindableObject obj, BindableProperty bp, string value, Scope scope)
        {
            var v = IsExtension(value) ? Extension(value, scope) : value;
            if (v is BindingBase binding) obj.SetBinding(bp, binding);
            else obj.SetValue(bp, v is string s ? ConvertString(s, bp.ReturnType) : v);
        }

        static bool IsExtension(string value) => value.StartsWith("{") && !value.StartsWith("{}");

        static object Extension(string text, Scope scope)
        {
            text = text.Trim().Substring(1, text.Length - 2).Trim();
            var space = text.IndexOfAny(new[] { ' ', ',' });
            var name = space < 0 ? text : text.Substring(0, space);
            var args = new List<string>();
            var named = new Dictionary<string, string>();
            if (space >= 0)
            {
                int depth = 0, start = space + 1;
                var rest = text + ",";
                for (int i = start; i < rest.Length; i++)
                {
                    if (rest[i] == '{') depth++;
                    else if (rest[i] == '}') depth--;
                    else if (rest[i] == ',' && depth == 0)
                    {
                        var part = rest.Substring(start, i - start).Trim();
                        start = i + 1;
                        if (part.Length == 0) continue;
                        var eq = part.IndexOf('=');
                        if (eq > 0 && !part.StartsWith("{")) named[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim().Trim('\'');
                        else args.Add(part.Trim('\''));
                    }
                }
            }
            string Arg(string key) => named.TryGetValue(key, out var v) ? v : (args.Count > 0 ? args[0] : null);
            switch (name)
            {
                case "Binding":
                    var binding = new Binding(Arg("Path"));
                    if (named.TryGetValue("Mode", out var mode)) binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), mode);
                    if (named.TryGetValue("StringFormat", out var format)) binding.StringFormat = format;
                    if (named.TryGetValue("Converter", out var conv)) binding.Converter = (IValueConverter)(IsExtension(conv) ? Extension(conv, scope) : Resource(conv, scope));
                    if (named.TryGetValue("ConverterParameter", out var param)) binding.ConverterParameter = param;
                    if (named.TryGetValue("Source", out var source)) binding.Source = IsExtension(source) ? Extension(source, scope) : source;
                    return binding;
                case "StaticResource":
                // DynamicResource is resolved once, like StaticResource, so later changes to the
                // dictionary entry don't reach the property; Xamarin.Forms keeps such a property
                // linked to its key.
                case "DynamicResource":
                    return Resource(Arg("Key"), scope);
                case "x:Static":
                    var member = Arg("Member");
                    var dot = member.LastIndexOf('.');
                    var owner = ResolvePrefixed(member.Substring(0, dot), scope);
                    var memberName = member.Substring(dot + 1);
                    return (object)owner.GetField(memberName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                        ?? owner.GetProperty(memberName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
                case "x:Null":
                    return null;
                case "x:Type":
                    return ResolvePrefixed(Arg("TypeName"), scope);
                case "x:Reference":
                    // A name that is not yet in the scope gives null, where Xamarin.Forms'
                    // x:Reference throws a XamlParseException.
                    return scope.Names.TryGetValue(Arg("Name"), out var r) ? r : null;
                default:
                    var type = ResolvePrefixed(name, scope, "Extension") ?? ResolvePrefixed(name, scope);
                    var ext = (IMarkupExtension)Activator.CreateInstance(type);
                    foreach (var kv in named) type.GetProperty(kv.Key)?.SetValue(ext, ConvertString(kv.Value, type.GetProperty(kv.Key).PropertyType));
                    // The extension gets a null service provider, unlike Xamarin.Forms, which
                    // passes one that offers the target object and property, so an extension that
                    // asks it for a service gets a NullReferenceException here.
                    return ext.ProvideValue(null);
            }
        }

        static object Resource(string key, Scope scope)
        {
            foreach (var rd in scope.Resources) if (rd.TryGetValue(key, out var v)) return v;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var app)) return app;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        // Prefixed names ("local:Type") are looked up by their type name in every loaded assembly.
        static Type ResolvePrefixed(string name, Scope scope, string suffix = "")
        {
            // The prefix's xmlns declaration is not read; Xamarin.Forms resolves a prefix through
            // it, so same-named types in different assemblies are told apart there, while here the
            // first match wins.
            var local = name.Contains(':') ? name.Substring(name.IndexOf(':') + 1) : name;
            if (name.StartsWith("x:")) return XType(local);
            return AllTypes().FirstOrDefault(t => t.Name == local + suffix && (name.Contains(':') || t.Namespace == "Xamarin.Forms"));
        }

        static IEnumerable<Type> AllTypes() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } });

        static Type XType(string local)
        {
            switch (local)
            {
                case "String": return typeof(string);
                case "Double": return typeof(double);
                case "Int32": return typeof(int);
                case "Boolean": return typeof(bool);
                case "Object": return typeof(object);
                // Only these five language types are known; Xamarin.Forms also accepts others,
                // such as x:Int64, x:Single, x:Char and x:TimeSpan.
                default: throw new InvalidOperationException("Unknown x:" + local);
            }
        }

        static readonly ConcurrentDictionary<XName, Type> types = new ConcurrentDictionary<XName, Type>();

        static Type ResolveType(XName name) => types.GetOrAdd(name, n =>
        {
            if (IsX(n)) return XType(n.LocalName);
            var ns = n.NamespaceName;
            Type found;
            if (ns.StartsWith("clr-namespace:"))
            {
                var clr = ns.Substring("clr-namespace:".Length).Split(';')[0];
                found = AllTypes().FirstOrDefault(t => t.Namespace == clr && t.Name == n.LocalName);
            }
            else found = typeof(Element).Assembly.GetType("Xamarin.Forms." + n.LocalName)
                ?? AllTypes().FirstOrDefault(t => t.Namespace != null && t.Namespace.StartsWith("Xamarin.Forms") && t.Name == n.LocalName);
            return found ?? throw new InvalidOperationException("Unknown XAML type " + n);
        });

        /// <summary>Converts an attribute's text to a property's type, as the XAML type converters do.</summary>
        public static object ConvertString(string value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(object)) return value;
            if (type == typeof(bool)) return bool.Parse(value);
            if (type.IsEnum) return Enum.Parse(type, value.Replace("|", ","), true);
            if (type == typeof(Color)) return value.StartsWith("#") ? Color.FromHex(value) : StaticNamed(typeof(Color), value);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime)) return DateTime.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(Type)) return AllTypes().First(t => t.Name == value);
            if (typeof(IConvertible).IsAssignableFrom(type) && type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            var op = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == type && m.GetParameters()[0].ParameterType == typeof(string));
            if (op != null) return op.Invoke(null, new object[] { value });
            return StaticNamed(type, value);
        }

        static object StaticNamed(Type type, string value) =>
            type.GetField(value, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
            ?? type.GetProperty(value, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
            ?? throw new InvalidOperationException($"Cannot convert '{value}' to {type.Name}");
    }
}
