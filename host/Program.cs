using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the Unity player would, then runs frames and reads one command a line:
/// wait S, press, release, click PATH, drag PATH X1 X2, show, quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2);
            switch (parts[0])
            {
                case "wait":
                    Engine.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
                    break;
                case "press":
                    Input.SetMouseButton(true);
                    Engine.Step();
                    break;
                case "release":
                    Input.SetMouseButton(false);
                    Engine.Step();
                    break;
                case "click":
                    if (!Click(parts[1])) Console.WriteLine("no such object: " + parts[1]);
                    Engine.Step();
                    break;
                case "drag":
                    // The path may hold spaces; the two screen x values end the line.
                    var drag = parts[1].Split(' ');
                    var path = string.Join(" ", drag, 0, drag.Length - 2);
                    var xs = drag.Skip(drag.Length - 2).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    if (!Drag(path, xs[0], xs[1])) Console.WriteLine("no such object: " + path);
                    Engine.Step();
                    break;
                case "show":
                    foreach (var text in Show()) Console.WriteLine(text);
                    break;
                case "quit":
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    /// <summary>
    /// Taps the active object at the hierarchy path: its Button, else its OnMouseUpAsButton unless
    /// its collider is switched off. A part "name#N" picks the Nth (from 0) of several objects of
    /// that name.
    /// </summary>
    public static bool Click(string path)
    {
        var go = Find(path);
        if (go == null) return false;
        var button = go.GetComponents<Button>().FirstOrDefault();
        if (button != null)
        {
            if (button.interactable) button.onClick.Invoke();
        }
        else if (go.GetComponents<Collider2D>().All(c => c.enabled))
        {
            go.SendMessage("OnMouseUpAsButton");
        }
        return true;
    }

    /// <summary>
    /// Drags across the active object at the hierarchy path, mid-height: begins at screen x1,
    /// drags to x2 and ends there.
    /// </summary>
    public static bool Drag(string path, float x1, float x2)
    {
        var go = Find(path);
        if (go == null) return false;
        var from = new PointerEventData { position = new Vector2(x1, Screen.height / 2f) };
        var to = new PointerEventData { position = new Vector2(x2, Screen.height / 2f) };
        foreach (var handler in go.GetComponents<IBeginDragHandler>()) handler.OnBeginDrag(from);
        foreach (var handler in go.GetComponents<IDragHandler>()) handler.OnDrag(to);
        foreach (var handler in go.GetComponents<IEndDragHandler>()) handler.OnEndDrag(to);
        return true;
    }

    /// <summary>
    /// Each active object with a Text or TextMesh, by path, and its text.
    /// </summary>
    public static string[] Show()
    {
        return UnityEngine.Object.FindObjectsOfType<Component>()
            .Select(c => new { c, text = c is Text t ? t.text : c is TextMesh m ? m.text : null })
            .Where(x => !string.IsNullOrEmpty(x.text))
            .Select(x => PathOf(x.c.transform) + ": " + x.text)
            .ToArray();
    }

    static GameObject Find(string path)
    {
        var candidates = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
        Transform found = null;
        foreach (var part in path.Split('/'))
        {
            var hash = part.LastIndexOf('#');
            var name = hash < 0 ? part : part.Substring(0, hash);
            found = candidates.Where(t => t.name == name).Skip(hash < 0 ? 0 : int.Parse(part.Substring(hash + 1))).FirstOrDefault();
            if (found == null) return null;
            candidates = found.Cast<Transform>().Where(t => t.gameObject.activeSelf);
        }
        return found.gameObject;
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
