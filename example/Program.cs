// The start: plays the engine's part for the one course. Each input line is "KEYS SECONDS", with KEYS
// KeyCode names joined by '+' or "none"; those keys are held for that long, then the screen is printed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    var keys = words[0] == "none" ? new KeyCode[0] : words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
    scene.Run(float.Parse(words[1], CultureInfo.InvariantCulture), keys);
    Print();
}

void Print()
{
    Console.WriteLine($"-- time {scene.time:0.00}  game {scene.game.game}");
    foreach (var o in scene.objects)
    {
        var text = o.GetComponent<Text>();
        var p = o.transform.position;
        if (text == null)
            Console.WriteLine($"   {o.name} ({p.x:0.00}, {p.y:0.00}, {p.z:0.00})");
        else if (text.text != "")
            Console.WriteLine($"{o.name}: {text.text}");
    }
}
