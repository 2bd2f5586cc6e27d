using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of shared/JOBS.md, each through the scripts as the host joins them: the scene is static,
// so each test starts from an empty one. Play starts before Emma and Emma updates before the victory point.
public class JobTests {
    private readonly PlayerControl emma;
    private readonly GameObject play;

    public JobTests() {
        PlayerLoop.Clear();
        Make<Camera>(0, 0, "MainCamera");
        play = Make<PlayButtom>(0, 0).gameObject;
        emma = Make<PlayerControl>(-6, 0, "Player");
        emma.gameObject.AddComponent<SpriteRenderer>();
        emma.emmaBack = new Sprite();
        emma.emmaRightSide = new Sprite();
        var victory = Make<VictoryPoint>(-3, 2);
        emma.playButtom = victory.playButton = play;
        Make<DottedBox>(0, 0, "DottedBox");
        PlayerLoop.Frame();
    }

    private static T Make<T>(float x, float y, string tag = "Untagged") where T : Component, new() {
        var gameObject = new GameObject(typeof(T).Name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y);
        return gameObject.AddComponent<T>();
    }

    private static ArrowDirection Arrow(DIRECTIONS direction, float x, float y) => direction switch {
        DIRECTIONS.Up => Make<ArrowDirection_Up>(x, y),
        DIRECTIONS.Down => Make<ArrowDirection_Down>(x, y),
        DIRECTIONS.Left => Make<ArrowDirection_Left>(x, y),
        _ => Make<ArrowDirection_Right>(x, y),
    };

    private static void Drag(ArrowDirection arrow, float x, float y) {
        Input.mousePosition = Camera.main.WorldToScreenPoint(arrow.transform.position);
        arrow.OnMouseDown();
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y));
        arrow.OnMouseDrag();
        arrow.OnMouseUp();
    }

    private void Play() {
        play.GetComponent<PlayButtom>().OnPointerClick(new PointerEventData());
        PlayerLoop.Frame();
    }

    // Until Play shows, and then long enough for Emma to end a step she is on.
    private void RunUntilPlayShows() {
        for (int frame = 0; frame < 5000 && !play.activeSelf; frame++) {
            PlayerLoop.Frame();
        }
        for (int frame = 0; frame < 20; frame++) {
            PlayerLoop.Frame();
        }
    }

    [Fact]
    public void ArrowDroppedNearABoxStandsOnIt_FarFromEveryBoxItGoesBack() {
        var arrow = Make<ArrowDirection_Up>(-8, 10);
        PlayerLoop.Frame();
        Drag(arrow, 0.9f, -0.6f);
        Assert.Equal(new Vector3(0, 0), arrow.transform.position);
        Drag(arrow, 2, 0);
        Assert.Equal(new Vector3(-8, 10), arrow.transform.position);
    }

    // Each arrow sends her off the board on another side.
    [Theory]
    [InlineData(DIRECTIONS.Up)]
    [InlineData(DIRECTIONS.Down)]
    [InlineData(DIRECTIONS.Left)]
    [InlineData(DIRECTIONS.Right)]
    public void PlaySendsEmmaRightTileByTile_OffTheBoardSheIsBackAtHerStart(DIRECTIONS direction) {
        Arrow(direction, -5, 0);
        for (int attempt = 0; attempt < 2; attempt++) { // Play again starts over, heading right
            Play();
            Assert.False(play.activeSelf);
            Assert.Equal(new Vector3(-5.9f, 0), emma.transform.position);
            Assert.Same(emma.emmaRightSide, emma.GetComponent<SpriteRenderer>().sprite);
            RunUntilPlayShows();
            Assert.True(play.activeSelf);
            Assert.Equal(new Vector3(-6, 0), emma.transform.position);
            Assert.False(emma.isMoving);
        }
    }

    [Fact]
    public void ArrowsTurnEmma_OnTheVictoryPointSheStops() {
        Make<ArrowDirection_Down>(-4, 0);
        Make<ArrowDirection_Right>(-4, -2);
        Make<ArrowDirection_Up>(-2, -2);
        Make<ArrowDirection_Left>(-2, 2);
        Play();
        RunUntilPlayShows();
        Assert.True(play.activeSelf);
        Assert.Equal(new Vector3(-3, 2), emma.transform.position);
        Assert.False(emma.isMoving);
        Assert.Same(emma.emmaBack, emma.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void ExitQuits() {
        bool quit = false;
        Application.quitting += () => quit = true;
        Make<ExitButton>(0, 0).OnPointerClick(new PointerEventData());
        Assert.True(quit);
    }

    [Fact]
    public void GridDrawsALineEveryTile_NoneWithoutATileSize() {
        var grid = Make<Grid>(0, 0);
        grid.rows = 4;
        grid.collums = 6;
        grid.tilesize = 2;
        grid.gridColor = new Color(0, 0, 1, 1);
        PlayerLoop.DrawGizmos();
        var expected = new[] { 0, 2, 4 }.Select(r => (new Vector3(0, r), new Vector3(6, r), grid.gridColor))
            .Concat(new[] { 0, 2, 4, 6 }.Select(c => (new Vector3(c, 0), new Vector3(c, 4), grid.gridColor)));
        Assert.Equal(expected, Gizmos.lines);

        Gizmos.lines.Clear();
        grid.tilesize = 0;
        PlayerLoop.DrawGizmos();
        Assert.Empty(Gizmos.lines);
    }

    [Fact]
    public void LevelFromAMapMakesTheMappedPrefabOnEachMappedPixel() {
        var wall = new GameObject("Wall");
        wall.AddComponent<SpriteRenderer>().sprite = new Sprite();
        var box = new GameObject("Box") { tag = "DottedBox" };
        var blue = new Color(0, 0, 1, 1);
        var map = new Texture2D(2, 2); // (0, 1) stays transparent
        map.SetPixel(0, 0, Color.red);
        map.SetPixel(1, 0, new Color(0, 1, 0, 1));
        map.SetPixel(1, 1, blue);
        var generater = Make<LevelGenerater>(0, 0);
        generater.map = map;
        generater.colorMappings = new[] {
            new ColorToPrefab { color = Color.red, prefab = wall },
            new ColorToPrefab { color = blue, prefab = box },
        };
        PlayerLoop.Frame();
        var made = generater.prefabs.Cast<GameObject>().ToList();
        Assert.Equal(new[] { ("Wall", "Untagged", new Vector3(0, 0)), ("Box", "DottedBox", new Vector3(1, 1)) },
            made.Select(o => (o.name, o.tag, o.transform.position)));
        Assert.Same(wall.GetComponent<SpriteRenderer>().sprite, made[0].GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TestArrowLogsHejsaEachFrame() {
        Make<testpil>(0, 0);
        var log = new StringWriter { NewLine = "\n" };
        Console.SetOut(log);
        PlayerLoop.Frame();
        PlayerLoop.Frame();
        Assert.Equal("Hejsa\nHejsa\n", log.ToString());
    }
}
