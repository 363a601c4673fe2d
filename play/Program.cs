using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the scenes from typed lines, one line a frame: key names held together (A D Space Alpha1 Keypad1 F5),
// a leading number repeats the line that many frames; mouse X Y moves the mouse; in the menu: options, back, play N, exit.
int frame = 0;
Application.quitting += () => Environment.Exit(0);
Scenes.Start(0);
Show();
for(string line; (line = Console.ReadLine()) != null; Show())
{
    List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int frames = 1;
    if(words.Count > 0 && int.TryParse(words[0], out int count))
    {
        frames = count;
        words.RemoveAt(0);
    }
    if(words.Count == 3 && words[0] == "mouse" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
    {
        Input.mousePosition = new Vector3(x, y, 0);
        words.Clear();
    }
    menuScript menu = UnityEngine.Object.FindObjectOfType<menuScript>();
    if(menu != null && words.Count > 0)
    {
        Animator ani = menu.GetComponent<Animator>();
        switch(words[0])
        {
            case "options": menu.gotooptions(ani); words.Clear(); break;
            case "back": menu.gotomenu(ani); words.Clear(); break;
            case "play" when words.Count > 1 && int.TryParse(words[1], out int index): menu.gotoScene(index); words.Clear(); break;
            case "exit": menu.exit(); break;
        }
    }
    HashSet<KeyCode> keys = new HashSet<KeyCode>();
    foreach(string word in words)
    {
        if(Enum.TryParse(word, out KeyCode key)) keys.Add(key); else Console.WriteLine("not a key: " + word);
    }
    for(int i = 0; i < frames; i++, frame++)
    {
        Input.keys = keys;
        PlayerLoop.Frame();
    }
}
Application.Quit();

// what the screen would show: one line an object, clones counted
void Show()
{
    Console.WriteLine($"== scene {SceneManager.current} frame {frame}");
    foreach(IGrouping<string, GameObject> same in PlayerLoop.Active().GroupBy(g => g.name))
    {
        GameObject g = same.First();
        string s = g.name + (same.Count() > 1 ? " x" + same.Count() : "") + " " + g.transform.position;
        if(g.transform.rotation.w != 1) s += " rot " + g.transform.rotation;
        foreach(Component c in g.components)
        {
            if(c is Camera cam) s += cam.enabled ? " camera on" : " camera off";
            if(c is Animator a) s += " [" + string.Join(" ", a.flags) + "]";
            if(c is Image img) s += g.GetComponent<ProgressBar>() != null ? " fill " + img.fillAmount : " " + img.color;
            if(c is TextMeshProUGUI t) s += $" \"{t.text}\"";
        }
        Console.WriteLine(s);
    }
    foreach(string d in Gizmos.drawn) Console.WriteLine("gizmo " + d);
    if(Camera.main != null) Console.WriteLine("mouse " + GameData.mousePos);
}
