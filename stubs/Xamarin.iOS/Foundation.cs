// Stand-in for Xamarin.iOS's Foundation namespace: the members that Lottery Box calls, plain, except
// NSPredicate: FromFormat parses its format for real and the CloudKit stand-in (CloudKit.cs) evaluates it.
// NSOperationQueue runs each operation at once on the calling thread. NSDate keeps a UTC instant: a DateTime
// of kind Local is converted to UTC, one of kind Unspecified is taken as UTC; ToString() is "yyyy-MM-dd HH:mm:ss"
// (UTC, no zone marker), so DateTime.Parse(date.ToString()) gives the same wall clock as (DateTime)date.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Foundation
{
    public class NSObject : IDisposable
    {
        public virtual void Dispose() { }

        /// <summary>
        /// ValueForKey returns null for every key here, whereas the real NSObject raises an
        /// undefined-key exception for a key it has no property for.
        /// </summary>
        public virtual NSObject ValueForKey(NSString key) => null;

        public static NSObject FromObject(object obj) => obj switch
        {
            null => null,
            NSObject o => o,
            string s => new NSString(s),
            bool b => new NSNumber(b),
            DateTime d => (NSDate)d,
            byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal
                => new NSNumber(Convert.ToDouble(obj, CultureInfo.InvariantCulture)),
            _ => new NSString(obj.ToString()),
        };
    }

    public class NSDictionary : NSObject
    {
        readonly Dictionary<string, NSObject> items = new Dictionary<string, NSObject>();

        public NSObject this[string key]
        {
            get => items.TryGetValue(key, out var value) ? value : null;
            set => items[key] = value;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute() { }
        public RegisterAttribute(string name) { }
    }

    public class NSString : NSObject
    {
        readonly string value;

        public NSString(string str) { value = str ?? ""; }

        public static explicit operator NSString(string str) => str == null ? null : new NSString(str);
        public static implicit operator string(NSString str) => str?.value;

        public override string ToString() => value;
        public override bool Equals(object obj) => obj is NSString other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public class NSNumber : NSObject
    {
        internal readonly double Value;
        internal readonly bool IsBool;

        public NSNumber(int value) { Value = value; }
        public NSNumber(long value) { Value = value; }
        public NSNumber(double value) { Value = value; }
        public NSNumber(bool value) { Value = value ? 1 : 0; IsBool = true; }

        public int Int32Value => (int)Value;

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }

    public class NSDate : NSObject
    {
        internal readonly DateTime Utc;

        public NSDate() : this(DateTime.UtcNow) { }
        internal NSDate(DateTime utc) { Utc = DateTime.SpecifyKind(utc, DateTimeKind.Utc); }

        public static explicit operator NSDate(DateTime dateTime) =>
            new NSDate(dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime);
        public static explicit operator DateTime(NSDate date) => date.Utc;

        public override string ToString() => Utc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public class NSError : NSObject
    {
        public NSError(NSString domain, nint code) : this(domain, code, $"{domain} error {code}") { }
        /// <summary>
        /// The domain and code are dropped here and only the description is kept, whereas the real
        /// NSError keeps them as Domain and Code.
        /// </summary>
        internal NSError(string domain, nint code, string description) { LocalizedDescription = description; }

        public string LocalizedDescription { get; }

        public override string ToString() => LocalizedDescription;
    }

    public class NSUrl : NSObject
    {
        readonly string url;

        public NSUrl(string urlString) { url = urlString; }

        public static NSUrl FromFilename(string url) => new NSUrl("file://" + url);
        public static NSUrl FromString(string url) => new NSUrl(url);

        public override string ToString() => url;
    }

    public class NSIndexPath : NSObject
    {
        /// <summary>
        /// Row and Section stay 0 here, since nothing sets them; the real index path gets them from
        /// NSIndexPath.FromRowSection.
        /// </summary>
        public int Row { get; private set; }
        public int Section { get; private set; }

    }

    public class NSOperation : NSObject
    {
        internal virtual void Run() { }
    }

    public class NSOperationQueue : NSObject
    {
        public static NSOperationQueue MainQueue { get; } = new NSOperationQueue();

        /// <summary>
        /// The real queue returns from AddOperation before the operation has run, so code after
        /// this call sees effects here that would come later on a device.
        /// </summary>
        public void AddOperation(Action operation) => operation();
        public void AddOperation(NSOperation operation) => operation.Run();
    }

    public class NSSortDescriptor : NSObject
    {
        public NSSortDescriptor(string key, bool ascending) { Key = key; Ascending = ascending; }

        internal string Key { get; }
        internal bool Ascending { get; }
    }

    // Predicate formats: TRUEPREDICATE, FALSEPREDICATE; comparisons `lhs OP rhs` where each side is a key path,
    // %@ (the next argument), %K (the next argument as a key), a quoted string, a number, TRUE/YES, FALSE/NO,
    // NIL/NULL or a list {a, b}; OP is ==, =, !=, <>, <, <=, =<, >, >=, =>, BEGINSWITH, ENDSWITH, CONTAINS, IN,
    // BETWEEN; combined with AND/&&, OR/||, NOT/! and parentheses. Values compare as dates when either side is a
    // date (a string side is parsed as a date), as numbers when either side is a number, else as strings.
    public class NSPredicate : NSObject
    {
        readonly Func<Func<string, NSObject>, bool> test;

        NSPredicate(Func<Func<string, NSObject>, bool> test, string format) { this.test = test; PredicateFormat = format; }

        internal string PredicateFormat { get; }

        public static NSPredicate FromValue(bool value) => new NSPredicate(_ => value, value ? "TRUEPREDICATE" : "FALSEPREDICATE");

        public static NSPredicate FromFormat(string predicateFormat, params NSObject[] arguments)
        {
            var parser = new Parser(predicateFormat, arguments ?? new NSObject[0]);
            return new NSPredicate(parser.Parse(), parser.Rendered);
        }

        internal bool Evaluate(Func<string, NSObject> lookup) => test(lookup);

        public override string ToString() => PredicateFormat;

        internal static object Plain(NSObject value) => value switch
        {
            null => null,
            NSNumber n => n.Value,
            NSDate d => d.Utc,
            _ => value.ToString(),
        };

        internal static int? Compare(object a, object b)
        {
            if (a == null || b == null) return null;
            if (a is DateTime || b is DateTime)
            {
                var x = ToDate(a); var y = ToDate(b);
                return x.HasValue && y.HasValue ? x.Value.CompareTo(y.Value) : null;
            }
            if (a is double || b is double)
            {
                var x = ToNumber(a); var y = ToNumber(b);
                return x.HasValue && y.HasValue ? x.Value.CompareTo(y.Value) : null;
            }
            return a is string s && b is string t ? Math.Sign(string.CompareOrdinal(s, t)) : null;
        }

        static bool Equal(object a, object b) => a == null ? b == null : Compare(a, b) == 0;

        static DateTime? ToDate(object o) => o switch
        {
            DateTime d => d,
            string s when DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var d) => d.UtcDateTime,
            _ => null,
        };

        static double? ToNumber(object o) => o switch
        {
            double d => d,
            string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) => d,
            _ => null,
        };

        /// <summary>
        /// A date renders as a quoted ISO 8601 string, so PredicateFormat differs from the real
        /// one, which writes a date as CAST(seconds, "NSDate").
        /// </summary>
        static string Render(object value) => value switch
        {
            null => "NIL",
            double d => d.ToString(CultureInfo.InvariantCulture),
            DateTime d => "\"" + d.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFZ", CultureInfo.InvariantCulture) + "\"",
            _ => "\"" + value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"",
        };

        class Parser
        {
            record Token(char Kind, string Text, object Value); // Kind: v value, k key, w keyword/operator

            static readonly string[] Keywords = { "AND", "OR", "NOT", "TRUEPREDICATE", "FALSEPREDICATE", "BEGINSWITH", "ENDSWITH", "CONTAINS", "IN", "BETWEEN" };
            static readonly string[] Operators = { "==", "!=", "<>", "<=", "=<", ">=", "=>", "&&", "||", "=", "<", ">", "!", "(", ")", "{", "}", "," };

            readonly List<Token> tokens = new List<Token>();
            readonly StringBuilder rendered = new StringBuilder();
            int pos;

            public string Rendered => rendered.ToString().Trim();

            public Parser(string format, NSObject[] args)
            {
                int i = 0, arg = 0;
                while (i < format.Length)
                {
                    char c = format[i];
                    if (char.IsWhiteSpace(c)) { i++; continue; }
                    if (c == '%')
                    {
                        var value = args[arg++];
                        if (format[i + 1] == 'K') Add('k', value.ToString(), null, value.ToString());
                        else Add('v', null, Plain(value), Render(Plain(value)));
                        i += 2;
                    }
                    else if (c == '"' || c == '\'')
                    {
                        var text = new StringBuilder();
                        for (i++; format[i] != c; i++) text.Append(format[i] == '\\' ? format[++i] : format[i]);
                        i++;
                        Add('v', null, text.ToString(), Render(text.ToString()));
                    }
                    else if (char.IsDigit(c) || (c == '-' && i + 1 < format.Length && char.IsDigit(format[i + 1])))
                    {
                        // Only digits and dots are read, so an exponent such as 1e5 splits here
                        // into the number 1 and the key e5.
                        int start = i++;
                        while (i < format.Length && (char.IsDigit(format[i]) || format[i] == '.')) i++;
                        var text = format.Substring(start, i - start);
                        Add('v', null, double.Parse(text, CultureInfo.InvariantCulture), text);
                    }
                    else if (char.IsLetter(c) || c == '_' || c == '$' || c == '@')
                    {
                        int start = i;
                        while (i < format.Length && (char.IsLetterOrDigit(format[i]) || format[i] == '_' || format[i] == '.' || format[i] == '@')) i++;
                        var word = format.Substring(start, i - start);
                        switch (word.ToUpperInvariant())
                        {
                            case "TRUE": case "YES": Add('v', null, 1.0, "TRUE"); break;
                            case "FALSE": case "NO": Add('v', null, 0.0, "FALSE"); break;
                            case "NIL": case "NULL": Add('v', null, null, "NIL"); break;
                            case var upper when Keywords.Contains(upper): Add('w', upper, null, upper); break;
                            default: Add('k', word, null, word); break;
                        }
                    }
                    else
                    {
                        // A character missing from Operators, such as the [ of a [c] modifier,
                        // makes First throw InvalidOperationException, whereas the real
                        // NSPredicate accepts [c], [d] and [cd].
                        var op = Operators.First(o => string.CompareOrdinal(format, i, o, 0, o.Length) == 0);
                        Add('w', op, null, op);
                        i += op.Length;
                    }
                }
            }

            void Add(char kind, string text, object value, string render)
            {
                tokens.Add(new Token(kind, text, value));
                rendered.Append(render).Append(' ');
            }

            public Func<Func<string, NSObject>, bool> Parse()
            {
                var result = Or();
                // A malformed format throws FormatException here, whereas the real FromFormat
                // raises an Objective-C NSInvalidArgumentException.
                if (pos != tokens.Count) throw new FormatException("Unable to parse the predicate: " + Rendered);
                return result;
            }

            bool Accept(params string[] words)
            {
                if (pos < tokens.Count && tokens[pos].Kind == 'w' && words.Contains(tokens[pos].Text)) { pos++; return true; }
                return false;
            }

            void Expect(string word)
            {
                if (!Accept(word)) throw new FormatException($"'{word}' expected in the predicate: " + Rendered);
            }

            Func<Func<string, NSObject>, bool> Or()
            {
                var left = And();
                while (Accept("OR", "||")) { var l = left; var r = And(); left = rec => l(rec) || r(rec); }
                return left;
            }

            Func<Func<string, NSObject>, bool> And()
            {
                var left = Not();
                while (Accept("AND", "&&")) { var l = left; var r = Not(); left = rec => l(rec) && r(rec); }
                return left;
            }

            Func<Func<string, NSObject>, bool> Not()
            {
                if (Accept("NOT", "!")) { var inner = Not(); return rec => !inner(rec); }
                if (Accept("(")) { var inner = Or(); Expect(")"); return inner; }
                if (Accept("TRUEPREDICATE")) return _ => true;
                if (Accept("FALSEPREDICATE")) return _ => false;
                var left = Value();
                var op = tokens[pos++].Text;
                var right = Value();
                // LIKE and MATCHES, which real predicates support, are not keywords here, so in
                // operator position they reach the default arm and throw.
                Func<object, object, bool> compare = op switch
                {
                    "==" or "=" => Equal,
                    "!=" or "<>" => (a, b) => !Equal(a, b),
                    "<" => (a, b) => Compare(a, b) < 0,
                    "<=" or "=<" => (a, b) => Compare(a, b) <= 0,
                    ">" => (a, b) => Compare(a, b) > 0,
                    ">=" or "=>" => (a, b) => Compare(a, b) >= 0,
                    "BEGINSWITH" => (a, b) => a is string s && b is string t && s.StartsWith(t, StringComparison.Ordinal),
                    "ENDSWITH" => (a, b) => a is string s && b is string t && s.EndsWith(t, StringComparison.Ordinal),
                    "CONTAINS" => (a, b) => a is List<object> list ? list.Any(x => Equal(x, b)) : a is string s && b is string t && s.Contains(t, StringComparison.Ordinal),
                    "IN" => (a, b) => b is List<object> list ? list.Any(x => Equal(a, x)) : a is string s && b is string t && t.Contains(s, StringComparison.Ordinal),
                    "BETWEEN" => (a, b) => b is List<object> list && list.Count == 2 && Compare(a, list[0]) >= 0 && Compare(a, list[1]) <= 0,
                    _ => throw new FormatException($"Unknown operator '{op}' in the predicate: " + Rendered),
                };
                return rec => compare(left(rec), right(rec));
            }

            Func<Func<string, NSObject>, object> Value()
            {
                var token = tokens[pos++];
                if (token.Kind == 'v') return _ => token.Value;
                if (token.Kind == 'k') return rec => Plain(rec(token.Text));
                if (token.Text != "{") throw new FormatException($"Unexpected '{token.Text}' in the predicate: " + Rendered);
                var items = new List<Func<Func<string, NSObject>, object>>();
                while (!Accept("}")) { if (items.Count > 0) Expect(","); items.Add(Value()); }
                return rec => items.Select(item => item(rec)).ToList();
            }
        }
    }
}
