// The example host: plays the engine's part. It starts the scene named by the first argument
// ("Loading" when there is none), then reads a player's commands, one a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start(args.Length > 0 ? args[0] : "Loading");
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.scenes = Scenes.BuildList;
        Engine.build = Scenes.Build;
        Engine.Load(Array.IndexOf(Engine.scenes, scene));
        Engine.Frame();
    }

    // A root object's name, then Transform.Find.
    public static GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject root = Engine.roots.FirstOrDefault(r => r.name == parts[0]);
        Transform t = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
        return t?.gameObject;
    }

    // wait SECONDS · key NAME · tap PATH · send PATH METHOD [ARG] · trigger PATH OTHER ·
    // collide PATH OTHER · answer QUERY VALUE · show PATH. A name with spaces goes in quotes.
    // Each action is followed by one frame.
    public static void Do(string line)
    {
        string[] a = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (a.Length == 0) return;
        if (a[0] == "wait")
        {
            for (int i = (int)Math.Round(double.Parse(a[1], CultureInfo.InvariantCulture) / 0.02); i > 0; i--) Engine.Frame();
            return;
        }
        if (a[0] == "answer")
        {
            AndroidJavaObject.answers[a[1]] = a[2];
            return;
        }
        if (a[0] == "key")
        {
            Input.keyDown = Enum.Parse<KeyCode>(a[1]);
            Engine.Frame();
            return;
        }
        GameObject go = Find(a[1]);
        if (go == null)
        {
            Engine.Print("no object " + a[1]);
            return;
        }
        Collider2D collider = go.GetComponent<Collider2D>();
        bool reached = go.activeInHierarchy && collider != null && collider.enabled;
        switch (a[0])
        {
            case "show":
                SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
                string text = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text;
                Engine.Print($"{a[1]} active={go.activeInHierarchy} position={go.transform.position} text={text} colour={sprite?.color}");
                return;
            case "tap":
                Button button = go.GetComponent<Button>();
                if (button != null && go.activeInHierarchy) button.onClick.Invoke();
                else if (reached) go.SendMessage("OnMouseDown");
                break;
            case "send":
                // The SDK's answers come from the SDK alone: no command pays or redeems.
                if (a[2].StartsWith("Get")) Engine.Print("refused " + a[2] + ": only the SDK answers");
                else go.SendMessage(a[2], a.Length > 3 ? a[3] : null);
                break;
            case "trigger":
                if (reached) go.SendMessage("OnTriggerEnter2D", Find(a[2]).GetComponent<Collider2D>());
                break;
            case "collide":
                GameObject other = Find(a[2]);
                Vector3 p = other.transform.position;
                if (reached) go.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, collider = other.GetComponent<Collider2D>(), contacts = new[] { new ContactPoint2D { point = new Vector2(p.x, p.y) } } });
                break;
            default:
                Engine.Print("unknown command " + a[0]);
                return;
        }
        Engine.Frame();
    }
}
