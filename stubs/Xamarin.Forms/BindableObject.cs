// Stand-in for Xamarin.Forms: bindable properties with change notification and a small binding engine
// (BindingContext, {Binding Path}, INotifyPropertyChanged, converters, two-way bindings).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public Type DeclaringType { get; private set; }
        public object DefaultValue { get; private set; }
        public BindingMode DefaultBindingMode { get; private set; }
        internal BindingPropertyChangedDelegate Changed;
        internal BindingPropertyChangingDelegate Changing;
        internal ValidateValueDelegate Validate;
        internal CoerceValueDelegate Coerce;
        internal CreateDefaultValueDelegate DefaultCreator;

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            // There is no check that defaultValue fits returnType and no null-argument check;
            // Xamarin.Forms throws ArgumentException for a default of the wrong type and
            // ArgumentNullException for a null name or type.
            if (defaultValue == null && returnType.IsValueType) defaultValue = Activator.CreateInstance(returnType);
            return new BindableProperty
            {
                PropertyName = propertyName, ReturnType = returnType, DeclaringType = declaringType, DefaultValue = defaultValue,
                DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode,
                Validate = validateValue, Changed = propertyChanged, Changing = propertyChanging, Coerce = coerceValue,
                DefaultCreator = defaultValueCreator
            };
        }

    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
        readonly Dictionary<BindableProperty, BindingBase> bindings = new Dictionary<BindableProperty, BindingBase>();
        object bindingContext;
        internal bool ContextSetExplicitly;

        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject));

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => bindingContext;
            set { ContextSetExplicitly = value != null; SetInheritedContext(value); }
        }

        internal void SetInheritedContext(object value)
        {
            if (ReferenceEquals(bindingContext, value)) return;
            bindingContext = value;
            foreach (var b in bindings) b.Value.Apply(this, b.Key);
            OnBindingContextChanged();
            OnPropertyChanged(nameof(BindingContext));
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
            foreach (var child in InheritingChildren())
                if (!child.ContextSetExplicitly) child.SetInheritedContext(bindingContext);
        }

        internal virtual IEnumerable<BindableObject> InheritingChildren() => Enumerable.Empty<BindableObject>();

        public object GetValue(BindableProperty property)
        {
            if (property == BindingContextProperty) return BindingContext;
            if (values.TryGetValue(property, out var v)) return v;
            if (property.DefaultCreator != null) return values[property] = property.DefaultCreator(this);
            return property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value) => SetValueCore(property, value, fromBinding: false);

        internal void SetValueCore(BindableProperty property, object value, bool fromBinding)
        {
            if (property == BindingContextProperty) { BindingContext = value; return; }
            value = Convert(value, property.ReturnType);
            if (property.Validate != null && !property.Validate(this, value)) throw new ArgumentException("Value is not valid", property.PropertyName);
            if (property.Coerce != null) value = property.Coerce(this, value);
            var old = GetValue(property);
            if (Equals(old, value)) return;
            // Only the property's own changing delegate runs here; this stub's BindableObject has
            // no PropertyChanging event, which Xamarin.Forms raises before storing the new value.
            property.Changing?.Invoke(this, old, value);
            values[property] = value;
            property.Changed?.Invoke(this, old, value);
            OnPropertyChanged(property.PropertyName);
            if (!fromBinding && bindings.TryGetValue(property, out var binding)) binding.WriteBack(this, property, value);
        }

        public void SetBinding(BindableProperty property, BindingBase binding)
        {
            if (bindings.TryGetValue(property, out var old)) old.Detach();
            bindings[property] = binding;
            binding.Apply(this, property);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>The public instance property of that name; where a class hides its base's (new), the most derived one.</summary>
        internal static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var found = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (found != null) return found;
            }
            return type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string s) return Xaml.XamlLoader.ConvertString(s, target);
            if (target == typeof(string)) return value.ToString();
            if (target.IsEnum) return Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            var op = target.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Concat(value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == target && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            return op != null ? op.Invoke(null, new[] { value }) : value;
        }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        internal abstract void Apply(BindableObject target, BindableProperty property);
        internal abstract void WriteBack(BindableObject target, BindableProperty property, object value);
        internal abstract void Detach();
    }

    public class Binding : BindingBase
    {
        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
        readonly List<(INotifyPropertyChanged, PropertyChangedEventHandler)> listening = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();

        public Binding() { }
        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null,
            object converterParameter = null, string stringFormat = null, object source = null)
        {
            Path = path; Mode = mode; Converter = converter; ConverterParameter = converterParameter; StringFormat = stringFormat; Source = source;
        }

        BindingMode ModeFor(BindableProperty p) => Mode == BindingMode.Default ? p.DefaultBindingMode : Mode;

        string[] Parts => string.IsNullOrEmpty(Path) || Path == "." ? new string[0] : Path.Split('.');

        internal override void Apply(BindableObject target, BindableProperty property)
        {
            Detach();
            var source = Source ?? target.BindingContext;
            var mode = ModeFor(property);
            if (mode == BindingMode.OneWayToSource) return;
            object current = source;
            foreach (var part in Parts)
            {
                if (current == null) break;
                if (current is INotifyPropertyChanged npc && mode != BindingMode.OneTime)
                {
                    var name = part.Split('[')[0];
                    // A change always re-runs the whole binding through
                    // Device.BeginInvokeOnMainThread, so with a MainLoop set the target updates
                    // only when the loop reaches it, even if the change was raised on the main
                    // thread; Xamarin.Forms applies the update at once when no thread switch is
                    // needed.
                    PropertyChangedEventHandler h = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                            Device.BeginInvokeOnMainThread(() => Apply(target, property));
                    };
                    npc.PropertyChanged += h;
                    listening.Add((npc, h));
                }
                current = Step(current, part);
            }
            if (source == null && Source == null) { target.SetValueCore(property, property.DefaultValue, true); return; }
            var value = current;
            if (Converter != null) value = Converter.Convert(value, property.ReturnType, ConverterParameter, CultureInfo.CurrentCulture);
            if (StringFormat != null && value != null) value = string.Format(StringFormat, value);
            try { target.SetValueCore(property, value, true); } catch (Exception) { }
        }

        static object Step(object obj, string part)
        {
            var name = part;
            string index = null;
            var b = part.IndexOf('[');
            if (b >= 0) { name = part.Substring(0, b); index = part.Substring(b + 1, part.Length - b - 2); }
            if (name.Length > 0)
            {
                var prop = BindableObject.FindProperty(obj.GetType(), name);
                obj = prop?.GetValue(obj);
                if (obj == null) return null;
            }
            if (index == null) return obj;
            if (obj is System.Collections.IList list && int.TryParse(index, out var i)) return i < list.Count ? list[i] : null;
            var indexer = obj.GetType().GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);
            return indexer?.GetValue(obj, new object[] { Convert(index, indexer.GetIndexParameters()[0].ParameterType) });
        }

        static object Convert(object v, Type t) => BindableObject.Convert(v, t);

        internal override void WriteBack(BindableObject target, BindableProperty property, object value)
        {
            var mode = ModeFor(property);
            if (mode != BindingMode.TwoWay && mode != BindingMode.OneWayToSource) return;
            var parts = Parts;
            if (parts.Length == 0) return;
            object owner = Source ?? target.BindingContext;
            for (int i = 0; i < parts.Length - 1 && owner != null; i++) owner = Step(owner, parts[i]);
            if (owner == null) return;
            // For a last part with an index, such as Items[0], the name with its brackets matches
            // no property, so nothing is written back; Xamarin.Forms writes two-way values through
            // the indexer.
            var prop = BindableObject.FindProperty(owner.GetType(), parts[parts.Length - 1]);
            if (prop == null || !prop.CanWrite) return;
            if (Converter != null) value = Converter.ConvertBack(value, prop.PropertyType, ConverterParameter, CultureInfo.CurrentCulture);
            try { prop.SetValue(owner, Convert(value, prop.PropertyType)); } catch (Exception) { }
        }

        internal override void Detach()
        {
            foreach (var (npc, h) in listening) npc.PropertyChanged -= h;
            listening.Clear();
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
            => self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
    }
}
