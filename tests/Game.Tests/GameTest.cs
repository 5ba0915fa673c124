using UnityEngine;

// Base of every test: a fresh engine (empty scene, time 0, stand-ins reset) and empty PlayerPrefs.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // The game's own static state outlives scenes: each test starts from a fresh single-player game.
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
        CentralVariables.GAME_MODE = CentralVariables.MP_MODE.None;
        CentralVariables.isLocalMultiplayer = false;
        AlertComponent.hidePlayer = false;
    }

    // A scene object under parent (or a root), tagged when a tag is given.
    protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        return go;
    }

    // An inactive child, as a scene's hidden panels and popups are.
    protected static GameObject Hidden(string name, GameObject parent = null)
    {
        var go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }
}
