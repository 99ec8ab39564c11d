using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// The start: does Unity's part for the scripts, reading commands from standard input, one a line
// (README.md lists them). The end of input, or Application.Quit, ends it.
const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
Type[] hidden = { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0 || w[0].StartsWith('#')) continue;
    Console.WriteLine("> " + line);
    try
    {
        Run(w);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
    }
}
if (!Engine.quit) Application.Quit();

void Run(string[] w)
{
    switch (w[0])
    {
        case "scene": Scenes.Load(w[1]); break;
        case "frames": for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame(); break;
        case "axis": Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture); break;
        case "call": Call(Find(w[1]), w[2], w[3..]); break;
        case "set": Set(Find(w[1]), w[2].Split('.'), w[3]); break;
        case "show": Show(w[1]); break;
        default: Console.WriteLine("Unknown command: " + w[0]); break;
    }
}

GameObject Find(string name)
{
    return GameObject.Find(name) ?? throw new ArgumentException("No object named " + name);
}

// What a button wired to the method does: the object's method, or else its components' first.
void Call(GameObject obj, string name, string[] args)
{
    foreach (object target in obj.Components.Prepend<object>(obj))
    {
        MethodInfo m = target.GetType().GetMethods(Any).FirstOrDefault(m => m.Name == name
            && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length);
        if (m == null) continue;
        object[] values = m.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = m.Invoke(m.IsStatic ? null : target, values);
        if (m.ReturnType != typeof(void)) Console.WriteLine("-> " + Fmt(result));
        return;
    }
    throw new ArgumentException("No method " + name + " with " + args.Length + " argument(s) on " + obj.name);
}

// What the inspector or the host changes: a public field or property of a component.
void Set(GameObject obj, string[] member, string value)
{
    object c = obj.Components.FirstOrDefault(c => c.GetType().Name == member[0]) ?? throw new ArgumentException("No " + member[0] + " on " + obj.name);
    FieldInfo f = c.GetType().GetField(member[1]);
    if (f != null) f.SetValue(c, Convert(value, f.FieldType));
    else
    {
        PropertyInfo p = c.GetType().GetProperty(member[1]) ?? throw new ArgumentException("No " + member[1] + " on " + member[0]);
        p.SetValue(c, Convert(value, p.PropertyType));
    }
}

// An object, or else an engine class such as Time or AudioListener, as the inspector shows it.
void Show(string name)
{
    Type type = typeof(Engine).Assembly.GetType("UnityEngine." + name);
    if (GameObject.Find(name) == null && type != null)
    {
        Console.WriteLine(name + ": " + Members(type, null));
        return;
    }
    GameObject obj = Find(name);
    Console.WriteLine(obj.name + (obj.activeSelf ? " (active)" : " (inactive)") + " parent " + Fmt(obj.transform.parent)
        + " position " + obj.transform.position + " rotation " + obj.transform.localEulerAngles);
    foreach (Component c in obj.Components.Where(c => c is not Transform))
    {
        Console.WriteLine("  " + c.GetType().Name + ": " + Members(c.GetType(), c));
    }
}

string Members(Type t, object o)
{
    BindingFlags flags = BindingFlags.Public | (o == null ? BindingFlags.Static : BindingFlags.Instance);
    return string.Join(", ", t.GetFields(flags).Where(f => !hidden.Contains(f.DeclaringType)).Select(f => f.Name + "=" + Fmt(f.GetValue(o)))
        .Concat(t.GetProperties(flags).Where(p => !hidden.Contains(p.DeclaringType)).Select(p => p.Name + "=" + Fmt(p.GetValue(o)))));
}

string Fmt(object v)
{
    return v switch
    {
        null => "null",
        Component c => c ? c.gameObject.name : "null",
        Object o => o ? o.name : "null",
        string s => "\"" + s + "\"",
        float f => f.ToString("0.###", CultureInfo.InvariantCulture),
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Fmt)) + "]",
        _ when v.GetType().IsClass => "{" + Members(v.GetType(), v) + "}",
        _ => v.ToString()
    };
}

// A typed argument as the method's parameter: numbers, bools, enums, strings, a clip or sprite by
// its name, or a list of them separated by commas.
object Convert(string s, Type t)
{
    if (t.IsArray)
    {
        string[] parts = s.Split(',');
        Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
        for (int i = 0; i < parts.Length; i++) a.SetValue(Convert(parts[i], t.GetElementType()), i);
        return a;
    }
    if (t == typeof(AudioClip)) return new AudioClip { name = s };
    if (t == typeof(Sprite)) return new Sprite { name = s };
    if (t.IsEnum) return Enum.Parse(t, s);
    return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
}
