// The start's scene: built in code as the Unity editor's scene would hold it (no scene file, no
// art), with the scripts' public fields wired as the Inspector would.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    /// <summary>Game time that one step of the engine runs.</summary>
    public const float StepTime = 0.02f;

    /// <summary>Field names that mean different things in different scripts.</summary>
    static readonly string[] distinct = { "gamePlay", "scoreText", "scoreIndicators" };

    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        ["ShopIndicators"] = 10, ["usedIndicator"] = 9, ["playerSkin"] = 9, ["upgradeButton"] = 3, ["stranky"] = 3,
    };

    static readonly string[] hidden =
    {
        "gameOver2", "shop", "notEnough", "internet", "loading", "error", "rewarded", "notenought", "dialog",
        "x2Icon", "magnetIcon", "shieldIcon", "stranky[1]", "stranky[2]",
    };

    public readonly GameObject gameManager, player, barricade, barricade2, background;

    /// <summary>The UI objects by field name (Type.field for the distinct names, name[i] for arrays).</summary>
    public readonly Dictionary<string, GameObject> ui = new Dictionary<string, GameObject>();

    /// <summary>The buttons the scene wires to a script's method, by Type.Method.</summary>
    public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    public GameScene()
    {
        Engine.Reset();
        gameManager = new GameObject("GameManager");
        foreach (Type type in new[] { typeof(GameManagerScript), typeof(ChallengeSystem), typeof(Score), typeof(PointsSystem), typeof(Generator), typeof(Shop), typeof(Upgrade), typeof(Settings), typeof(TutorialScript), typeof(LeaderboardScript), typeof(VideoScript), typeof(InternetCheck), typeof(MainManagerMenu) })
        {
            gameManager.AddComponent(type);
        }

        GameObject burst = new GameObject("ParticleBurst", false);
        burst.AddComponent<ParticleSystem>();

        player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, -1, 0);
        PlayerManager playerManager = player.AddComponent<PlayerManager>();
        player.AddComponent<PlayerController>().crashParticle = burst;
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        playerManager.number = Child(player, "number", 0, 0).AddComponent<TextMesh>();
        playerManager.magneticField = Child(player, "magneticField", 0, 0);
        playerManager.magneticField.tag = "MagneticField";
        playerManager.shieldEffect = Child(player, "shieldEffect", 0, 0);
        playerManager.playerSpeed = 4f;
        playerManager.gameManager = gameManager;

        List<GameObject> blocks = new List<GameObject>();
        Barricade row = Row("Barricade", 11.5f, burst, blocks).AddComponent<Barricade>();
        (row.Player, row.Blocks, row.text, row.numbers, row.scorer) = (player, blocks.GetRange(0, 5).ToArray(), Texts(blocks.GetRange(0, 5)), new[] { "", "", "", "", "" }, Child(row.gameObject, "Barricade scorer", 0, 0));
        Barricade2 row2 = Row("Barricade2", 23f, burst, blocks).AddComponent<Barricade2>();
        (row2.Player, row2.Blocks, row2.text, row2.numbers, row2.scorer) = (player, blocks.GetRange(5, 5).ToArray(), Texts(blocks.GetRange(5, 5)), new[] { "", "", "", "", "" }, Child(row2.gameObject, "Barricade2 scorer", 0, 0));
        row.scorer.AddComponent<BoxCollider2D>().size = row2.scorer.AddComponent<BoxCollider2D>().size = new Vector2(5.5f, 0.2f);
        // The scorer's box sits above the blocks that NewPosTiming raises 1.1 (tops at 1.6) by the player's height,
        // so a row is scored once the player has passed all of its blocks.
        row.scorer.GetComponent<BoxCollider2D>().offset = row2.scorer.GetComponent<BoxCollider2D>().offset = new Vector2(0, 2.5f);
        barricade = playerManager.barricade = row.gameObject;
        barricade2 = playerManager.barricade2 = row2.gameObject;

        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        CameraFollowPlayer follow = camera.AddComponent<CameraFollowPlayer>();
        (follow.player, follow.followSpeed, follow.yOffset) = (player, 5f, 3f);

        background = new GameObject("Background");
        background.AddComponent<BG>().player = player;
        background.AddComponent<ParticleBackground>();
        for (int i = 0; i < 12; i++)
        {
            Child(background, "particle " + i, -2.5f + 1.7f * (i % 4), -6f + 4f * (i / 4) + i % 2);
        }

        GameObject coin = Prefab("Coin", "Untagged", 0.5f);
        coin.AddComponent<Eraser>().manager = gameManager;
        Point point = coin.AddComponent<Point>();
        (point.speed, point.distance) = (8f, 4f);
        GameObject bomb = Prefab("Bomb", "bomb", 0.8f);
        bomb.AddComponent<BombScript>();

        GameManagerScript manager = gameManager.GetComponent<GameManagerScript>();
        (manager.player, manager.barricade, manager.barricade2, manager._camera) = (player, barricade, barricade2, camera);
        Generator generator = gameManager.GetComponent<Generator>();
        (generator.player, generator.numberPoint, generator.bomb) = (player, coin, bomb);
        (generator.shield, generator.x2Score, generator.magnet) = (Prefab("Shield", "Shield", 0.8f), Prefab("x2", "x2", 0.8f), Prefab("Magnet", "magnet", 0.8f));
        Settings settings = gameManager.GetComponent<Settings>();
        (settings.particles, settings.player, settings.bg) = (blocks.ToArray(), player, background);
        gameManager.GetComponent<Upgrade>().player = gameManager.GetComponent<VideoScript>().player = gameManager.GetComponent<Shop>().globalPlayer = player;

        FillUnsetFields();
        settings.sensitivitySettings.value = 1f;
        gameManager.GetComponent<MainManagerMenu>().inMenu = true;
        foreach (string name in hidden) ui[name].SetActive(false);
        for (int skin = 1; skin <= 8; skin++) ui[$"Player{skin}[1]"].SetActive(false);
        Wire(gameManager.GetComponent<InternetCheck>().AdButton, "VideoScript.StartAdMenu");
        Wire(playerManager.continueButton, "PlayerManager.ContinueButton");
        Wire(playerManager.continueAdButton, "VideoScript.StartAdGO");
    }

    /// <summary>Runs the engine for the given game time, a step at a time.</summary>
    public void Run(float seconds)
    {
        for (int i = 0, steps = Math.Max(1, (int)Math.Round(seconds / StepTime)); i < steps; i++) Engine.Step(StepTime);
    }

    /// <summary>
    /// The button wired to a script's public method, made on first use where the scene has none;
    /// null where the scene has no such method.
    /// </summary>
    public Button ButtonFor(string typeAndMethod)
    {
        if (buttons.TryGetValue(typeAndMethod, out Button button)) return button;
        button = new GameObject(typeAndMethod + " button", false).AddComponent<Button>();
        return Wire(button, typeAndMethod) ? button : null;
    }

    /// <summary>The first script in the scene whose class has that name, or null.</summary>
    public static MonoBehaviour Find(string typeName)
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
            {
                if (script.GetType().Name == typeName) return script;
            }
        }
        return null;
    }

    /// <summary>Sets the button's On Click to the public method named Type.Method; false where the scene has none.</summary>
    bool Wire(Button button, string typeAndMethod)
    {
        string[] parts = typeAndMethod.Split('.');
        MonoBehaviour script = parts.Length == 2 ? Find(parts[0]) : null;
        MethodInfo method = script?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
        if (method == null) return false;
        button.onClick = () => method.Invoke(script, null);
        buttons[typeAndMethod] = button;
        return true;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>A row of five blocks side by side across the lane, tagged ObjectInBarricade.</summary>
    GameObject Row(string name, float y, GameObject burst, List<GameObject> blocks)
    {
        GameObject row = new GameObject(name);
        row.transform.position = new Vector3(0, y, 0);
        for (int i = 0; i < 5; i++)
        {
            GameObject block = Child(row, $"{name} block {i}", -2.2f + 1.1f * i, 0);
            block.tag = "ObjectInBarricade";
            block.AddComponent<SpriteRenderer>();
            block.AddComponent<BoxCollider2D>().size = new Vector2(1.1f, 1f);
            BlockParticleColor particle = block.AddComponent<BlockParticleColor>();
            (particle.barricade, particle.particle) = (row, burst);
            block.AddComponent<TextMesh>();
            blocks.Add(block);
        }
        return row;
    }

    static TextMesh[] Texts(List<GameObject> blocks) => blocks.ConvertAll(block => block.GetComponent<TextMesh>()).ToArray();

    /// <summary>An object kept out of the scene, with a trigger box, for Instantiate.</summary>
    static GameObject Prefab(string name, string tag, float size)
    {
        GameObject prefab = new GameObject(name, false) { tag = tag };
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return prefab;
    }

    /// <summary>
    /// A UI object, with the component the field's type names, for every public field the scripts
    /// leave unset; one object a name, so that scripts naming the same thing share it.
    /// </summary>
    void FillUnsetFields()
    {
        foreach (GameObject gameObject in new List<GameObject>(Engine.Objects))
        {
            foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
            {
                foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType)) continue;
                    string key = Array.IndexOf(distinct, field.Name) >= 0 ? $"{script.GetType().Name}.{field.Name}" : field.Name;
                    if (!field.FieldType.IsArray)
                    {
                        field.SetValue(script, Make(key, field.FieldType));
                        continue;
                    }
                    int length = lengths.TryGetValue(field.Name, out int known) ? known : field.Name.StartsWith("Player") ? 2 : 4;
                    Array array = Array.CreateInstance(field.FieldType.GetElementType(), length);
                    for (int i = 0; i < length; i++) array.SetValue(Make($"{key}[{i}]", field.FieldType.GetElementType()), i);
                    field.SetValue(script, array);
                }
            }
        }
    }

    object Make(string key, Type type)
    {
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = key;
            return asset;
        }
        if (!ui.TryGetValue(key, out GameObject gameObject)) ui[key] = gameObject = new GameObject(key);
        if (type == typeof(GameObject)) return gameObject;
        return gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
    }
}
