// Builders of the camera demo (Sample) and the waypoint bots scene (Waypoints).
using UnityEngine;

static class DemoScenes {
	// The camera demo: H_ camera round the swaying truck, the 3D cursor, the free-look camera behind its dialog panel.
	public static void Sample() {
		Build.Add<H_math>("H_math");
		GameObject cam = Build.Obj("MainCamera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 3, -8);
		cam.AddComponent<Camera>();
		ColorCorrectionEffect fx = cam.AddComponent<ColorCorrectionEffect>();
		fx.shader = Shader.Find("ColorRamp");
		fx.textureRamp = new Texture2D(256, 4) { name = "ColorRampTexture" };
		cam.AddComponent<H_camera>().Target = Build.Obj("DriftingTruck").transform;
		Build.Obj("Cursor3D");
		GameObject sample = Build.Obj("Sample");
		sample.AddComponent<H_input>();
		Build.Wire(sample.AddComponent<Sample>());
		GameObject look = Build.Obj("FreeLookCamera");
		look.transform.position = new Vector3(0, 5, -20);
		look.AddComponent<Camera>();
		look.AddComponent<MouseLook>();
		Build.Button("DialogPanel", null, typeof(DialogUI));
	}

	static GameObject wp;

	// The waypoint network as the editor's buttons built it: three crosses, ways through WPs, and the bots walking it.
	public static void Waypoints() {
		foreach (string n in new[] { "CrossWP", "WP", "WP1" }) Host.RegisterResource(n, WPrefab(n));
		GameObject cross = (GameObject)Resources.Load("CrossWP");
		wp = (GameObject)Resources.Load("WP");
		CreateWPoints net = Build.Add<CreateWPoints>("Waypoints");
		net.passageWidth = 2;
		foreach (Vector3 p in new[] { Vector3.zero, new Vector3(40, 0, 0) }) {
			net.createWP = cross;
			net.spawnWPoint = p;
			net.AddWpoint();
		}
		CrossPoint a = net.CrossWPs[0].GetComponent<CrossPoint>(), b = net.CrossWPs[1].GetComponent<CrossPoint>();
		Way(a, b.gameObject, new Vector3(20, 0, -3));
		Way(b, a.gameObject, new Vector3(20, 0, 3));
		Way(b, null, new Vector3(43, 0, 20));
		b.createWP = cross;
		b.spawnWPoint = new Vector3(40, 0, 40);
		b.AddWpoint();
		CrossPoint c = net.CrossWPs[2].GetComponent<CrossPoint>();
		Way(c, b.gameObject, new Vector3(37, 0, 20));
		Way(c, a.gameObject, new Vector3(25, 0, 25), new Vector3(10, 0, 10));
		Build.Add<WPS>("WPS").WPoints.AddRange(net.CrossWPs);

		MoveNPC bot = At("Bot", new Vector3(-5, 0, -5)).AddComponent<MoveNPC>();
		bot.wpoints = net;
		bot.lockBackWard = true;
		At("Bot2", new Vector3(45, 0, -5)).AddComponent<MoveNPC>().wpoints = net;
		SphericalGrav planet = At("Planet", new Vector3(20, -100, 15)).AddComponent<SphericalGrav>();
		GameObject sphere = At("SphereBot", new Vector3(35, 0, 45));
		SphericalMoveNPC walker = sphere.AddComponent<SphericalMoveNPC>();
		walker.wpoints = net;
		walker.moveSpeed = 8;
		sphere.AddComponent<UnitGrav>().unitGravity = planet;
		Build.Obj("SlowArea", null, "ZZSlowArea").AddComponent<BoxCollider>().isTrigger = true;
		Build.Obj("StopArea", null, "ZZcarStop").AddComponent<BoxCollider>().isTrigger = true;
	}

	// A waypoint prefab: mesh, renderer with its material, collider.
	static GameObject WPrefab(string name) {
		GameObject go = Build.Prefab(name, null, typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider));
		go.renderer.sharedMaterial = new Material(Shader.Find("Diffuse")) { name = name };
		return go;
	}

	// A new way of from through WPs at points, ended at to (the inspector link), arrows turned.
	static void Way(CrossPoint from, GameObject to, params Vector3[] points) {
		from.AddNewWay();
		foreach (Vector3 p in points) {
			from.createWP = wp;
			from.spawnWPoint = p;
			from.AddWpoint();
		}
		from.ways[from.ways.Count - 1].endPoint = to;
		from.RotateArrowWP();
	}

	static GameObject At(string name, Vector3 position) {
		GameObject go = Build.Obj(name);
		go.transform.position = position;
		return go;
	}
}
