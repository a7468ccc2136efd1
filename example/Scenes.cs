/*
 * Builds each of the three scenes the host can load by creating named scene objects at fixed
 * positions, adding scripts to them and filling the scripts' public fields with prefabs, arrays
 * and Text objects. Prefabs made here stay out of the scene and serve only as templates to clone.
 * Adding a script to a scene object runs its Main at once, so fields assigned afterwards are in
 * place for the first frame's Start but not during Main.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code from blank placeholder objects (no art) as a designer would lay them
/// out and wire them in the inspector.
/// </summary>
public static class Scenes
{
    public static void Board()
    {
        // The glow is a prefab and stays out of the scene; the board tests find its clone,
        // blueGlow(Clone), at this sphere's position.
        Place("SphereBlue", new Vector3(-300, 0, 0)).AddComponent<PinkS>().PinkPart = GameObject.Prefab("blueGlow");
        Place("SphereRed", new Vector3(-300, 0, 600)).AddComponent<PinkS>().PinkPart = GameObject.Prefab("redGlow");
        var map = Place("gm", new Vector3(0, 0, 0)).AddComponent<NewMap>();
        map.chessNum = new[] { Cell("cell"), Cell("blue"), Cell("red"), null, GameObject.Prefab("blueMark"), GameObject.Prefab("redMark") };
        map.p1 = GameObject.Prefab("p1");
        map.p2 = GameObject.Prefab("p2");
        WireTexts(map);
        for (int i = 1; i <= 3; i++)
            Place("arrow" + i, new Vector3(-200, 0, i * 200));
    }

    public static void Hud()
    {
        WireTexts(new GameObject("hud").AddComponent<LevelHud>());
        new GameObject("buttons").AddComponent<buttonClick>().btnTexture = new Texture();
    }

    public static void Effects()
    {
        var fx = new[] { "explosion1", "explosion2", "explosion3" }.Select(Explosion).ToArray();
        var picker = Place("picker", new Vector3(0, 1, 5));
        picker.AddComponent<GUIEffectPicker>().FX = fx;
        picker.AddComponent<ExplosionAtPoint>().explosionPrefab = fx[0];
        Place("blueSkill", new Vector3(10, 5, 40)).AddComponent<BlueS>().BluePart = GameObject.Prefab("bluePart");
        Place("greenSkill", new Vector3(-10, 0, 0)).AddComponent<GreenS>().BluePart = GameObject.Prefab("greenPart");
    }

    static GameObject Place(string name, Vector3 position)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject;
    }

    static GameObject Cell(string name)
    {
        var cell = GameObject.Prefab(name);
        // A prefab's chessScript is not loaded into the player loop, so it gets no Main, Start or
        // Update; only clones made by Instantiate are loaded.
        cell.AddComponent<chessScript>();
        return cell;
    }

    static Transform Explosion(string name)
    {
        var explosion = GameObject.Prefab(name);
        var rubble = explosion.AddComponent<DestroyRubble>();
        // Instantiate remaps this array, so each clone's rubble points at the clone's own two
        // emitters rather than the prefab's.
        rubble.particleEmitters = new[] { explosion.AddComponent<ParticleEmitter>(), explosion.AddComponent<ParticleEmitter>() };
        rubble.time = 1;
        rubble.maxTime = 3;
        return explosion.transform;
    }

    /// <summary>Each Text field of the script gets a Text object of the same name.</summary>
    static void WireTexts(Component script)
    {
        // Fields are matched by type alone, and each Text object is named after its field, which
        // is the name the host's screen prints before the text.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
    }
}
