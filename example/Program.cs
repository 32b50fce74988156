// The example host: does Unity's part for the game. It builds the first scene, runs its first frame
// and then reads a step a line: keys held for one frame ("RightArrow S"), "30 RightArrow" for 30 such
// frames, an empty line for a frame with no key, "click NAME", "down NAME" and "up NAME" for the
// pointer on the object NAME. After each step it prints what changed in the Lebug table and where
// the player's sprite is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Engine.Scenes = Scenes.List;
Engine.Scenes[0].build();
Engine.Frame();
var shown = new Dictionary<string, string>();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] is "click" or "down" or "up")
    {
        Engine.Frame();
        var target = GameObject.Find(words[1]);
        if (words[0] == "click")
            target?.GetComponent<Button>().onClick.Invoke();
        else if (words[0] == "down")
            target?.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        else
            target?.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
    }
    else
    {
        var repeat = int.TryParse(words.FirstOrDefault(), out var count);
        var keys = words.Skip(repeat ? 1 : 0).Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < (repeat ? count : 1) && !Engine.Quit; i++)
            Engine.Frame(keys);
    }
    foreach (var (category, rows) in Lebug.Table)
        foreach (var (key, value) in rows)
            Show("Lebug " + category, key, value);
    var sprite = GameObject.Find("PlayerOne")?.GetComponentInChildren<SpriteRenderer>().transform;
    if (sprite != null)
        Show("Sprite", "PlayerOne", $"{sprite.position} scale {sprite.localScale.x:F2}");
}

// Prints a value when it differs from the one printed last under that name.
void Show(string category, string key, object value)
{
    if (!shown.TryGetValue(category + key, out var old) || old != $"{value}")
        Console.WriteLine($"{category} | {key} = {shown[category + key] = $"{value}"}");
}
