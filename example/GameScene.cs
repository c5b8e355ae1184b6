// The engine's part of loading the game's one scene: every object, prefab and scene value the
// scripts need. Art is blank: placeholder objects carry the components the scripts look up.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Builds the scene in a fixed order: managers first, then zones, effect and score-text templates,
/// tracks, player and point, enemies and their choosers, Gameplay and the menus. Templates come
/// from Prefab, and many scripts hold the very same template object, such as the one shared
/// particle, so a change to it reaches every user.
/// </summary>
public static class GameScene {
	/// <summary>
	/// Where the five zones sit; zone 1 is the centre.
	/// </summary>
	public static readonly Vector3[] zones = {
		new Vector3(0, 0, 0), new Vector3(0, 2.4f, 0), new Vector3(3.725f, 0, 0), new Vector3(0, -2.4f, 0), new Vector3(-3.725f, 0, 0)
	};

	/// <summary>
	/// Empties the stand-in's scene and builds the game's scene in it, then wakes its scripts as
	/// the engine does when it loads a scene.
	/// </summary>
	public static void Build () {
		PlayerLoop.Reset();

		// The camera is a child of the rig, so whatever moves the rig carries the camera with it,
		// while the camera keeps its own offset of 35 units back along z.
		GameObject rig = Make("CameraRig", null);
		CameraShakeNew shake = rig.AddComponent<CameraShakeNew>();
		shake.shakeSmallIntensity = 0.05f;
		shake.shakeSmallDecay = 0.005f;
		shake.shakeBigIntensity = 0.2f;
		shake.shakeBigDecay = 0.01f;
		GameObject camera = Make("Main Camera", rig.transform, new Vector3(0, 0, -35));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().fieldOfView = 11;

		Make("SaveManager", null).AddComponent<SaveManager>();
		AudioManager audio = Make("AudioManager", null).AddComponent<AudioManager>();
		audio.enemyExplode = new AudioClip[] { new AudioClip("enemyExplode01"), new AudioClip("enemyExplode02"), new AudioClip("enemyExplode03") };
		// FillBlanks runs after the hand-set clips and skips any field that is already set, so the
		// three enemyExplode clips survive; it never fills arrays, which is why this one is set by
		// hand.
		FillBlanks(audio);
		Make("ControllerVibrate", null).AddComponent<ControllerVibrate>();
		Make("InputManager", null).AddComponent<InputManager>();
		Make("GUIManager", null).AddComponent<GUIManager>();

		// Index i becomes the object named and tagged Zone0(i+1) with a sphere of radius 0.6:
		// Zone01 in the centre, then Zone02 up, Zone03 right, Zone04 down and Zone05 left, at 2.4
		// units above or below and 3.725 units to either side.
		for (int i = 0; i < zones.Length; i++) {
			GameObject zone = Make("Zone0" + (i + 1), null, zones[i]);
			zone.tag = "Zone0" + (i + 1);
			zone.AddComponent<SphereCollider>().radius = 0.6f;
		}

		// One particle template goes to most of the effect fields below, and the +1 score text to
		// both the player and the point.
		GameObject particle = Particle("Particle");
		GameObject plusOne = PointsText(1);

		Triangles triangles = Make("Triangles", null).AddComponent<Triangles>();
		triangles.triangleFill = particle;
		triangles.diamondFill = Particle("DiamondFill");
		triangles.fillTriangleParticle = Particle("FillTriangleParticle");
		triangles.pointsText = PointsText(5);
		triangles.trackBrightnessMax = 0.9f;
		triangles.trackBrightnessMin = 0.3f;
		triangles.trackBrightnessSpeed = 0.5f;
		triangles.topLeft = Make("TopLeft", triangles.transform);
		triangles.topRight = Make("TopRight", triangles.transform);
		triangles.botRight = Make("BotRight", triangles.transform);
		triangles.botLeft = Make("BotLeft", triangles.transform);
		triangles.topLeftC = triangles.topLeft.AddComponent<SpriteRenderer>();
		triangles.topRightC = triangles.topRight.AddComponent<SpriteRenderer>();
		triangles.botRightC = triangles.botRight.AddComponent<SpriteRenderer>();
		triangles.botLeftC = triangles.botLeft.AddComponent<SpriteRenderer>();
		FillBlanks(triangles);
		// Eight pairs of track ends, read two at a time: tracks 1 to 4 join the centre to zones 2,
		// 3, 4 and 5, and tracks 5 to 8 join the outer zones around the edge as 2-5, 2-3, 4-3 and
		// 4-5.
		Vector3[] ends = { zones[0], zones[1], zones[0], zones[2], zones[0], zones[3], zones[0], zones[4], zones[1], zones[4], zones[1], zones[2], zones[3], zones[2], zones[3], zones[4] };
		// Nine slots so that tracks[n] is track n; slot 0 stays null and is never handed out.
		GameObject[] tracks = new GameObject[9];
		for (int n = 1; n <= 8; n++) {
			// Each track sits halfway between its ends: track 5 takes ends[8] = (0, 2.4, 0) and
			// ends[9] = (-3.725, 0, 0), giving (-1.8625, 1.2, 0).
			tracks[n] = Make("Track0" + n, triangles.transform, (ends[n * 2 - 2] + ends[n * 2 - 1]) * 0.5f);
			GameObject border = Make("Border", tracks[n].transform, tracks[n].transform.position);
			border.AddComponent<Renderer>().material.color = new Color(0.18f, 0.44f, 0.49f, 1);
			border.AddComponent<FlashingTracks>();
			// Only the outer tracks 5 to 8 get a tag and a collider, and only these four are
			// handed to Gameplay below.
			if (n >= 5) {
				tracks[n].tag = "Track0" + n;
				tracks[n].AddComponent<SphereCollider>().radius = 0.4f;
			}
		}

		GameObject player = Prefab("Player");
		player.tag = "Player";
		player.AddComponent<SphereCollider>().radius = 0.2f;
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.zoneEnterParticle = particle;
		playerScript.playerDeathParticle = Particle("PlayerDeathParticle");
		playerScript.nearMissParticle = particle;
		playerScript.pointsText = plusOne;
		// AlwaysPointUp goes on a separate Face child, not on the player object that carries the
		// collider and PlayerScript.
		Make("Face", player.transform).AddComponent<AlwaysPointUp>();

		GameObject point = Prefab("Point");
		point.tag = "GamePoint";
		point.AddComponent<SphereCollider>().radius = 0.2f;
		PointScript pointScript = point.AddComponent<PointScript>();
		pointScript.pointExplodeParticle = particle;
		pointScript.pointGrabExplodeParticle = particle;
		pointScript.pointsText = plusOne;
		pointScript.actualPoint = Make("ActualPoint", point.transform);
		pointScript.actualParticle = Make("ActualParticle", point.transform);
		pointScript.actualParticle.SetActive(false);
		// Two spots on each track: the four inner tracks, then the extra tracks 6, 5, 7 and 8 twice.
		pointScript.pointSpawn = new Vector3[] {
			new Vector3(0, 1.2f, 0), new Vector3(1.85f, 0, 0), new Vector3(0, -1.2f, 0), new Vector3(-1.85f, 0, 0),
			new Vector3(1.425f, 1.5f, 0), new Vector3(-1.425f, 1.5f, 0), new Vector3(1.425f, -1.5f, 0), new Vector3(-1.425f, -1.5f, 0),
			new Vector3(2.375f, 0.9f, 0), new Vector3(-2.375f, 0.9f, 0), new Vector3(2.375f, -0.9f, 0), new Vector3(-2.375f, -0.9f, 0)
		};

		GameObject enemy01 = Enemy("Enemy01");
		enemy01.AddComponent<Enemy01>().enemyExplodeParticle = particle;
		GameObject enemy02 = Enemy("Enemy02");
		enemy02.AddComponent<Enemy02>().enemyExplodeParticle = particle;
		// The weakness sits 0.45 units to the enemy's left with a sphere of radius 0.15, so it
		// reaches from x = -0.6 to -0.3 and just touches the body's 0.3 sphere.
		GameObject weakPoint = Make("Weakness", enemy02.transform, new Vector3(-0.45f, 0, 0));
		weakPoint.AddComponent<SphereCollider>().radius = 0.15f;
		Enemy02Weakness weakness = weakPoint.AddComponent<Enemy02Weakness>();
		weakness.enemyExplodeParticle = particle;
		weakness.pointExplodeParticle = particle;
		weakness.pointGrabExplodeParticle = particle;
		// This points at the template that holds the weakness, so a copy made from that template
		// refers to its own copy: copying re-points references that lead into the copied
		// hierarchy.
		weakness.enemy02 = enemy02;
		// The weakness gets its own +2 score-text template instead of the shared +1.
		weakness.pointsText = PointsText(2);
		GameObject enemy03 = Enemy("Enemy03");
		Enemy03 enemy03Script = enemy03.AddComponent<Enemy03>();
		enemy03Script.enemyExplodeParticle = particle;
		enemy03Script.indicator = Make("Indicator", enemy03.transform);
		GameObject enemy04 = Enemy("Enemy04");
		enemy04.AddComponent<Enemy04>().enemyExplodeParticle = particle;
		GameObject enemy05 = Enemy("Enemy05");
		Enemy05 enemy05Script = enemy05.AddComponent<Enemy05>();
		enemy05Script.enemyExplodeParticle = particle;
		enemy05Script.enemy05a = Make("HalfA", enemy05.transform, new Vector3(0.2f, 0, 0));
		enemy05Script.enemy05b = Make("HalfB", enemy05.transform, new Vector3(-0.2f, 0, 0));
		enemy05Script.writhingParticle = Make("WrithingParticle", enemy05.transform);
		enemy05Script.spinner = Make("Spinner", enemy05.transform);
		enemy05Script.spinner.AddComponent<RotateXYZ>().zSpeed = 3;
		enemy05Script.indicator = Make("Indicator", enemy05.transform);
		// The four pieces are separate enemy templates made by Fragment, not children of Enemy05.
		enemy05Script.enemy05aObject = Fragment("Enemy05a", particle);
		enemy05Script.enemy05bObject = Fragment("Enemy05b", particle);
		enemy05Script.enemy05cObject = Fragment("Enemy05c", particle);
		enemy05Script.enemy05dObject = Fragment("Enemy05d", particle);

		GameObject chooser01 = Prefab("Enemy01Chooser");
		// Enemy02 is in both lists: the first chooser holds enemies 01, 02 and 03, the second
		// holds 04, 05 and 02 again.
		chooser01.AddComponent<Enemy01Chooser>().enemy01 = new GameObject[] { enemy01, enemy02, enemy03 };
		GameObject chooser02 = Prefab("Enemy02Chooser");
		chooser02.AddComponent<Enemy02Chooser>().enemy02 = new GameObject[] { enemy04, enemy05, enemy02 };

		Gameplay gameplay = Make("Gameplay", null).AddComponent<Gameplay>();
		gameplay.player = player;
		gameplay.point = point;
		gameplay.enemy01Chooser = chooser01;
		gameplay.enemy02Chooser = chooser02;
		gameplay.track05 = tracks[5];
		gameplay.track06 = tracks[6];
		gameplay.track07 = tracks[7];
		gameplay.track08 = tracks[8];
		gameplay.enemySpawnTime = 3;

		PlayerSelectMenu select = Make("PlayerSelectMenu", null).AddComponent<PlayerSelectMenu>();
		// Seven slots, each filled with a child named Player0i, so slot 0 holds Player00 and slot
		// 6 holds Player06.
		select.players = new GameObject[7];
		for (int i = 0; i < select.players.Length; i++) {
			select.players[i] = Make("Player0" + i, select.transform);
		}
		FillBlanks(select);
		FillBlanks(Make("CustomControls", null).AddComponent<CustomControls>());
		FillBlanks(Make("ResolutionMenu", null).AddComponent<ResolutionMenu>());
		Tutorial tutorial = Make("Tutorial", null).AddComponent<Tutorial>();
		tutorial.tutorialSwapParticle = particle;
		tutorial.tut01v = Make("Tut01", tutorial.transform).AddComponent<VideoPlayer>();
		tutorial.tut02v = Make("Tut02", tutorial.transform).AddComponent<VideoPlayer>();
		tutorial.tut03v = Make("Tut03", tutorial.transform).AddComponent<VideoPlayer>();
		tutorial.tut04v = Make("Tut04", tutorial.transform).AddComponent<VideoPlayer>();
		// Each tut0N and tut0Nv name the same child, so FillBlanks afterwards finds both set and
		// adds no placeholder for either.
		tutorial.tut01 = tutorial.tut01v.gameObject;
		tutorial.tut02 = tutorial.tut02v.gameObject;
		tutorial.tut03 = tutorial.tut03v.gameObject;
		tutorial.tut04 = tutorial.tut04v.gameObject;
		FillBlanks(tutorial);
		FillBlanks(Make("ButtonResizeFix", null).AddComponent<ButtonResizeFix>());
		FillBlanks(Make("ControlsFlashing", null).AddComponent<ControlsFlashing>());
		// Load comes last so every reference set above is already in place when the scripts wake.
		PlayerLoop.Load();
	}

	/// <summary>
	/// Makes a root object when parent is null, otherwise a child of parent; the position is set
	/// after parenting, so it is measured from the parent and defaults to (0, 0, 0).
	/// </summary>
	static GameObject Make (string name, Transform parent, Vector3 localPosition = default) {
		GameObject made = new GameObject(name);
		if (parent != null) {
			made.transform.SetParent(parent);
		}
		made.transform.localPosition = localPosition;
		return made;
	}

	/// <summary>
	/// Every template in the scene, from the player and enemies to effects and score texts, comes
	/// through here.
	/// </summary>
	static GameObject Prefab (string name) {
		GameObject prefab = Make(name, null);
		prefab.MarkAsPrefab();
		return prefab;
	}

	/// <summary>
	/// An effect that shrinks away while it spins.
	/// </summary>
	static GameObject Particle (string name) {
		GameObject particle = Prefab(name);
		ShrinkandRotate shrink = particle.AddComponent<ShrinkandRotate>();
		shrink.zSpeed = 5;
		shrink.shrinkSpeed = 0.02f;
		return particle;
	}

	/// <summary>
	/// Builds a score-text template named after its value, e.g. PointsText+5 for value 5, with
	/// Front and Back text children; only the back renderer gets a colour, opaque black.
	/// </summary>
	static GameObject PointsText (int value) {
		GameObject text = Prefab("PointsText+" + value);
		PointsText points = text.AddComponent<PointsText>();
		points.pointsValue = value;
		points.pointsTextF = Make("Front", text.transform);
		points.pointsTextB = Make("Back", text.transform);
		points.pointsFront = points.pointsTextF.AddComponent<TextMesh>();
		points.pointsBack = points.pointsTextB.AddComponent<TextMesh>();
		points.pointsTextF.AddComponent<Renderer>();
		points.pointsTextB.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 1);
		return text;
	}

	/// <summary>
	/// An enemy body: its tag, a hit sphere and a wider near-miss trigger around it.
	/// </summary>
	static GameObject Enemy (string name) {
		GameObject enemy = Prefab(name);
		enemy.tag = name;
		enemy.AddComponent<SphereCollider>().radius = 0.3f;
		GameObject nearMiss = Make("NearMiss", enemy.transform);
		nearMiss.tag = "NearMiss";
		nearMiss.AddComponent<SphereCollider>().radius = 0.9f;
		return enemy;
	}

	/// <summary>
	/// Starts as a full enemy body, so it keeps the NearMiss child and its 0.9 trigger. It then
	/// takes the tag Enemy06 whatever its name, a hit sphere shrunk from 0.3 to 0.2, and the
	/// Enemy05a script, so all four pieces share one tag and one script type.
	/// </summary>
	static GameObject Fragment (string name, GameObject particle) {
		GameObject fragment = Enemy(name);
		fragment.tag = "Enemy06";
		fragment.GetComponent<SphereCollider>().radius = 0.2f;
		fragment.AddComponent<Enemy05a>().enemyExplodeParticle = particle;
		return fragment;
	}

	/// <summary>
	/// Gives every public field the script left empty a placeholder child named after the field,
	/// carrying the component of the field's type.
	/// </summary>
	static void FillBlanks (MonoBehaviour script) {
		// Only public instance fields are visited; private and static fields keep whatever they
		// hold.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			// A field that is already set is left alone, and value-type fields such as numbers and
			// vectors are never null, so they are always skipped here.
			if (field.GetValue(script) != null) {
				continue;
			}
			Type type = field.FieldType;
			// An empty clip field gets a new clip named after the field; no object is made for it.
			if (type == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip(field.Name));
				continue;
			}
			// Arrays, strings and any other reference types stay null, so arrays must be set by
			// hand before the call.
			if (type != typeof(GameObject) && typeof(Component).IsAssignableFrom(type) == false) {
				continue;
			}
			GameObject placeholder = Make(field.Name, script.transform);
			if (type == typeof(GameObject)) {
				field.SetValue(script, placeholder);
			} else {
				// The generic AddComponent is built for the field's type at run time, so a null
				// SpriteRenderer field gets a child named after the field carrying a new
				// SpriteRenderer.
				field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(placeholder, null));
			}
		}
	}
}
