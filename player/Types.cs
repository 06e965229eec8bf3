// The start: finds the game's (and the stand-ins') types by name, for commands and scene needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Types
{
    static Dictionary<string, Type> byName;

    // The game first, then the plug-in stand-ins, the engine stand-in and the start itself.
    static IEnumerable<Assembly> Assemblies()
    {
        var game = typeof(GameLogic).Assembly;
        yield return game;
        foreach (var name in game.GetReferencedAssemblies())
            if (name.Name == "Assembly-CSharp-firstpass") yield return Assembly.Load(name);
        yield return typeof(GameObject).Assembly;
        yield return typeof(Types).Assembly;
    }

    /// <summary>The type with that simple name (or full name), or null.</summary>
    public static Type Find(string name)
    {
        if (byName == null)
        {
            byName = new Dictionary<string, Type>();
            foreach (var asm in Assemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types)
                {
                    if (t.IsGenericTypeDefinition || t.Name.Contains("<")) continue;
                    if (!byName.ContainsKey(t.Name)) byName[t.Name] = t;
                    if (t.FullName != null && !byName.ContainsKey(t.FullName)) byName[t.FullName] = t;
                }
            }
        }
        Type found;
        return byName.TryGetValue(name, out found) ? found : null;
    }

    /// <summary>The type and its bases, up to (not including) the engine stand-in's own classes.</summary>
    public static IEnumerable<Type> Chain(Type type)
    {
        for (var t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            if (t.Assembly == typeof(GameObject).Assembly) yield break;
            yield return t;
        }
    }

    /// <summary>Types written for the game (the game and plug-ins), whose fields a scene fills.</summary>
    public static bool IsGameType(Type t)
    {
        return t.Assembly != typeof(GameObject).Assembly && t != typeof(Wire);
    }
}
