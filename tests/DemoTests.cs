// Waypoint bots, the camera demo, free look, the colour-ramp effect; and the rules under them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests {
	static Vector3 Pos(string name) { return Game.Obj(name).transform.position; }

	static void Near(Vector3 want, Vector3 got, float tol = 0.05f) { Assert.True(Vector3.Distance(want, got) < tol, want + " != " + got); }

	static void StartSample() {
		H_camera.ActiveCamera = H_camera.CAMERA.Third;
		H_camera.LockCameraControl = false;
		Game.Start("Sample");
	}

	[Fact]	// The editor's buttons add a cross, a way with WPs, an end cross, turn arrows, swap the WP view; gizmos draw it.
	public void EditorBuildsWaysAndGizmos() {
		Game.Start("Waypoints");
		CreateWPoints net = Game.Get<CreateWPoints>("Waypoints");
		CrossPoint a = Game.Get<CrossPoint>("CrossWP");
		net.createWP = (GameObject)Resources.Load("CrossWP");
		net.spawnWPoint = new Vector3(-40, 0, 0);
		Game.Do("call Waypoints AddWpoint\ncall CrossWP AddNewWay");
		Assert.Equal(4, net.CrossWPs.Count);
		a.createWP = (GameObject)Resources.Load("WP");
		foreach (float x in new[] { -10f, -20f }) {
			a.spawnWPoint = new Vector3(x, 0, 0);
			Game.Do("call CrossWP AddWpoint");
		}
		a.createWP = (GameObject)Resources.Load("CrossWP");
		a.spawnWPoint = new Vector3(-20, 0, 30);
		Game.Do("call CrossWP AddWpoint");
		Ways way = a.ways[1];
		Assert.Equal(new[] { "WP", "WP" }, way.Wpoints.Select(w => w.name));
		Assert.Equal("CrossWP", way.endPoint.name);
		Assert.Equal(5, net.CrossWPs.Count);
		Near(Vector3.left, way.Wpoints[0].transform.forward);
		Near(Vector3.forward, way.Wpoints[1].transform.forward);
		way.Wpoints[1].transform.position = new Vector3(-10, 0, -10);
		Game.Do("call CrossWP RotateArrowWP");
		Near(Vector3.back, way.Wpoints[0].transform.forward);
		var lines = Host.DrawGizmos();
		Assert.Contains(lines, g => g.shape == "Line" && g.from == a.transform.position && g.to == new Vector3(-10, 0, 0) && g.color == net.wayGizmoColor);
		Assert.Contains(lines, g => g.from == new Vector3(-10, 0, -10) && g.to == new Vector3(-20, 0, 30));
		GameObject old = way.Wpoints[0];
		way.reverseDirect = true;
		Game.Do("call CrossWP ChangeWPView\nframes 1");
		Assert.Equal(new[] { "WP1", "WP1" }, way.Wpoints.Select(w => w.name));
		Assert.True(old == null);
		Near(new Vector3(-10, 0, -10), way.Wpoints[1].transform.position);
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// The bots walk the network; the spherical bot turns its up to the planet; a slow area slows a bot, a stop area stops it.
	public void BotsWalkTheNetwork() {
		Random.seed = 1;
		Game.Start("Waypoints");
		List<GameObject> crosses = Game.Get<CreateWPoints>("Waypoints").CrossWPs.ToList();
		var seen = new HashSet<(string, GameObject)>();
		for (int i = 0; i < 900; i++) {
			Game.Do("frames 1");
			foreach (string bot in new[] { "Bot", "Bot2", "SphereBot" })
				foreach (GameObject c in crosses) if (Vector3.Distance(Pos(bot), c.transform.position) < 4) seen.Add((bot, c));
		}
		Assert.True(seen.Count(s => s.Item1 == "Bot") >= 2 && seen.Count(s => s.Item1 == "Bot2") >= 2 && seen.Count(s => s.Item1 == "SphereBot") >= 2);
		SphericalMoveNPC walker = Game.Get<SphericalMoveNPC>("SphereBot");
		Vector3 up = (walker.CurWP.transform.position - Pos("Planet")).normalized;
		Assert.True(Vector3.Angle(up, Game.Obj("SphereBot").transform.up) < Vector3.Angle(up, Vector3.up) - 3);
		Game.Do("trigger Bot SlowArea enter");
		Assert.Equal(6, Game.Get<MoveNPC>("Bot").moveSpeed);
		Game.Do("trigger Bot SlowArea exit");
		Assert.Equal(10, Game.Get<MoveNPC>("Bot").moveSpeed);
		Game.Do("trigger Bot StopArea enter");
		Assert.Equal(0, Game.Get<MoveNPC>("Bot").moveSpeed);
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// Rule: with lockBackWard a bot never takes the way back to the cross it came from.
	public void LockBackWardNeverTurnsBack() {
		Random.seed = 7;
		Game.Start("Waypoints");
		List<GameObject> crosses = Game.Get<CreateWPoints>("Waypoints").CrossWPs.ToList();
		var visits = new List<GameObject>();
		for (int i = 0; i < 3000; i++) {
			Game.Do("frames 1");
			GameObject at = crosses.FirstOrDefault(c => Vector3.Distance(Pos("Bot"), c.transform.position) < 4);
			if (at != null && (visits.Count == 0 || visits[^1] != at)) visits.Add(at);
		}
		Assert.True(visits.Count >= 8);
		for (int i = 2; i < visits.Count; i++) Assert.NotEqual(visits[i - 2], visits[i]);
	}

	[Fact]	// Keys 1-4 switch the camera, Q locks it, tilt turns it, the cursor follows the ground point, the truck sways.
	public void CameraDemo() {
		StartSample();
		Game.Do("frames 30");
		Near(new Vector3(0, 3, -8), Pos("MainCamera"));
		Game.Do("key Alpha1\nframes 40");
		Near(new Vector3(0, 25, -15), Pos("MainCamera"));
		Host.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Game.Do("frames 1");
		Near(Vector3.zero, Pos("Cursor3D"), 0.1f);
		Host.mousePosition = Vector3.zero;
		Game.Do("frames 1");
		Assert.True(Pos("Cursor3D").magnitude > 5 && Mathf.Abs(Pos("Cursor3D").y) < 0.01f);
		Game.Do("key Q\nkey Alpha2\nframes 30");
		Assert.Equal(H_camera.CAMERA.Third, H_camera.ActiveCamera);
		Near(new Vector3(0, 25, -15), Pos("MainCamera"));
		Game.Do("key Q\nframes 40");
		Near(new Vector3(0, 3, -8), Pos("MainCamera"));
		Game.Do("key Alpha3\nframes 1");
		Near(new Vector3(0, 2, 0), Pos("MainCamera"));
		Game.Do("tilt 0.5\nframes 45\ntilt 0\nkey Alpha2\nframes 60");
		Near(new Vector3(8 * Mathf.Sin(45 * Mathf.Deg2Rad), 3, -8 * Mathf.Cos(45 * Mathf.Deg2Rad)), Pos("MainCamera"));
		float yaw = Game.Obj("DriftingTruck").transform.eulerAngles.y;
		Game.Do("frames 10");
		Assert.NotEqual(yaw, Game.Obj("DriftingTruck").transform.eulerAngles.y);
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// Space shakes once and it dies out; E shakes only while held.
	public void Shakes() {
		StartSample();
		Game.Do("frames 60");
		Vector3 rest = Pos("MainCamera");
		Game.Do("key Space\nframes 1");
		Assert.True(Vector3.Distance(rest, Pos("MainCamera")) > 0.01f);
		Game.Do("frames 30");
		Near(rest, Pos("MainCamera"), 0.001f);
		Game.Do("hold E\nframes 20");
		Assert.True(Vector3.Distance(rest, Pos("MainCamera")) > 0.01f);
		Game.Do("unhold E\nframes 1");
		Near(rest, Pos("MainCamera"), 0.001f);
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// Once the dialog is closed and two seconds have passed the mouse turns the free-look camera.
	public void FreeLook() {
		StartSample();
		Game.Do("click DialogPanel\nframes 61\nmouse 2 1\nframes 1");
		Assert.False(Game.Obj("DialogPanel").activeSelf);
		Near(new Vector3(345, 30, 0), Game.Obj("FreeLookCamera").transform.eulerAngles, 0.01f);
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// Rule: free look stays still while the dialog is open, and before two seconds; pitch stops at 60 degrees.
	public void FreeLookBlockedAndClamped() {
		StartSample();
		Game.Do("frames 70\nmouse 2 1\nframes 1");
		Near(Vector3.zero, Game.Obj("FreeLookCamera").transform.eulerAngles, 0.01f);
		StartSample();
		Game.Do("click DialogPanel\nframes 50\nmouse 2 1\nframes 1");
		Near(Vector3.zero, Game.Obj("FreeLookCamera").transform.eulerAngles, 0.01f);
		Game.Do("frames 20\nmouse 0 10\nframes 1");
		Near(new Vector3(300, 0, 0), Game.Obj("FreeLookCamera").transform.eulerAngles, 0.01f);
	}

	[Fact]	// Every frame the main camera's picture goes through the ramp material, and a new ramp shows at once.
	public void ColourRamp() {
		StartSample();
		ColorCorrectionEffect fx = Game.Get<ColorCorrectionEffect>("MainCamera");
		Game.Do("frames 2");
		Assert.Single(Host.blits);
		Assert.Same(fx.textureRamp, Host.blits[0].mat.GetTexture("_RampTex"));
		Assert.Same(fx.shader, Host.blits[0].mat.shader);
		fx.textureRamp = new Texture2D(256, 1);
		Game.Do("frames 1");
		Assert.Same(fx.textureRamp, Host.blits[0].mat.GetTexture("_RampTex"));
		Assert.Empty(Host.exceptions);
	}

	[Fact]	// Rule: H_math's table sine/cosine by degrees and radians, and the shortest-way angle steps.
	public void HMathTableAndAngles() {
		StartSample();
		Assert.Equal(0.5f, H_math.GRADsin(30.7f), 4);
		Assert.Equal(-0.5f, H_math.GRADsin(-30f), 4);
		Assert.Equal(0f, H_math.GRADcos(-90f), 4);
		Assert.Equal(1f, H_math.RADsin(H_math.PI / 2 + 0.001f), 4);
		Assert.Equal(-1f, H_math.RADcos(H_math.PI + 0.001f), 4);
		float who = 0.1f;
		Assert.Equal(-0.05f, H_math.AngularInterpol_RAD_noTimeFactor(ref who, H_math.PI2 - 0.1f, 0.05f));
		Assert.Equal(0.05f, who, 4);
		Assert.Equal(0f, H_math.AngularInterpol_RAD_noTimeFactor(ref who, 0.07f, 0.05f));
		Assert.Equal(0.07f, who, 4);
		who = 10f;
		H_math.AngularFlow_GRAD(ref who, 350f, 1, 2);
		Assert.InRange(who % 360f, 5f, 9.9f);
	}
}
