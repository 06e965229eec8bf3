// Tests: gives every boot in the one test process a fresh process's static state (the game's and plug-ins' static fields as first seen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

static class Statics
{
    sealed class Saved { public FieldInfo Field; public object Value; public ArrayList Items; }

    static List<Saved> saved;

    /// <summary>
    /// The first call notes every static field of the game and the plug-in stand-ins; later calls put them back
    /// (lists and dictionaries refilled), so a second Boot in one process starts like a new process.
    /// </summary>
    public static void Restore()
    {
        if (saved == null)
        {
            saved = new List<Saved>();
            foreach (var f in Fields())
            {
                object value;
                try { value = f.GetValue(null); } catch (Exception) { continue; }
                var s = new Saved { Field = f, Value = value };
                if (value is IDictionary)
                {
                    s.Items = new ArrayList();
                    for (var e = ((IDictionary)value).GetEnumerator(); e.MoveNext();) s.Items.Add(e.Entry);
                }
                else if (value is IList && !(value is Array)) s.Items = new ArrayList((IList)value);
                saved.Add(s);
            }
            return;
        }
        foreach (var s in saved)
        {
            try
            {
                if (s.Items != null && s.Value is IDictionary)
                {
                    var d = (IDictionary)s.Value; d.Clear();
                    foreach (DictionaryEntry e in s.Items) d.Add(e.Key, e.Value);
                }
                else if (s.Items != null) { var l = (IList)s.Value; l.Clear(); foreach (var x in s.Items) l.Add(x); }
                if (!s.Field.IsInitOnly) s.Field.SetValue(null, s.Value);
            }
            catch (Exception) { }
        }
    }

    static IEnumerable<FieldInfo> Fields()
    {
        var types = new HashSet<Type>();
        var game = typeof(GameLogic).Assembly;
        var assemblies = new[] { game }.Concat(game.GetReferencedAssemblies().Where(n => n.Name == "Assembly-CSharp-firstpass").Select(Assembly.Load));
        foreach (var asm in assemblies)
        {
            Type[] all;
            try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
            foreach (var t in all)
            {
                if (t.IsGenericTypeDefinition || t.Name.Contains("<")) continue;
                types.Add(t);
                for (var b = t.BaseType; b != null; b = b.BaseType) if (b.IsConstructedGenericType) types.Add(b);
            }
        }
        return types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral);
    }
}
