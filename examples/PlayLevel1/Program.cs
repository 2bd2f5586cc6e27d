// The host's part of Unity for Level 1: makes the level, runs the frames and turns typed commands into the mouse.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

Make<Camera>(0, 0, "MainCamera");
var victory = Make<VictoryPoint>(4, -4);
var emma = Make<PlayerControl>(-6, 0, "Player");
emma.gameObject.AddComponent<SpriteRenderer>();
emma.emmaBack = new Sprite();
emma.emmaRightSide = new Sprite();
var play = Make<PlayButtom>(0, 0);
var exit = Make<ExitButton>(0, 0);
foreach (var (x, y) in new[] { (0, 0), (0, -4), (-3, -4), (3, 3) }) {
    Make<DottedBox>(x, y, "DottedBox");
}
ArrowDirection[] arrows = { Make<ArrowDirection_Up>(-12, 10), Make<ArrowDirection_Down>(-10, 10), Make<ArrowDirection_Left>(-8, 10), Make<ArrowDirection_Right>(-6, 10) };
emma.playButtom = victory.playButton = play.gameObject;
PlayerLoop.Frame();

bool quit = false;
Application.quitting += () => quit = true;
string line;
while (!quit && (line = Console.ReadLine()) != null) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["drag", var name, var x, var y] && float.TryParse(x, out var toX) && float.TryParse(y, out var toY)
        && arrows.FirstOrDefault(a => a.GetType().Name == "ArrowDirection_" + name) is { } arrow) {
        Input.mousePosition = Camera.main.WorldToScreenPoint(arrow.transform.position);
        arrow.OnMouseDown();
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(toX, toY));
        arrow.OnMouseDrag();
        arrow.OnMouseUp();
        Console.WriteLine($"{name} stands at {arrow.transform.position}");
    }
    else if (words is ["play"]) {
        play.OnPointerClick(new PointerEventData());
        var heading = emma.transform.position;
        for (float time = 0; ; time += Time.deltaTime) {
            if (time >= 60) {
                Console.WriteLine("Not ended within 60 seconds: stopped here.");
                break;
            }
            var before = emma.transform.position;
            PlayerLoop.Frame();
            if (!play.gameObject.activeSelf && emma.pos != heading) {
                Console.WriteLine($"Emma heads for {heading = emma.pos}");
            }
            if (play.gameObject.activeSelf && emma.transform.position == before) {
                break;
            }
        }
        bool won = emma.transform.position == victory.transform.position;
        Console.WriteLine($"Emma stopped at {emma.transform.position}: " + (won ? "the victory point!" : "not the victory point."));
    }
    else if (words is ["exit"]) {
        exit.OnPointerClick(new PointerEventData());
    }
    else {
        Console.WriteLine("Commands: drag Up|Down|Left|Right X Y, play, exit");
    }
}

static T Make<T>(float x, float y, string tag = "Untagged") where T : Component, new() {
    var gameObject = new GameObject(typeof(T).Name) { tag = tag };
    gameObject.transform.position = new Vector3(x, y);
    return gameObject.AddComponent<T>();
}
