// The city traffic part of the gameplay scene: ZZ traffic cars with their sensors, speed zones, turns and
// stabilizers; TRF cars, their generators and prefabs; the areas that hide and reset cars; street lights,
// blinking lamps, pedestrians, the thief car and the traffic debug buttons.
using UnityEngine;
using B = Build;

static class Traffic {
	public static void Build() {
		// the player's trigger (their part) carries the areas it drives into
		GameObject player = Host.Objects().Find(g => g.name == "PlayerTrigger");
		if (player != null) player.AddComponent<AreasControl>();
		for (int i = 1; i <= 3; i++) Zone("AREA" + i);

		// ZZ traffic: the area that starts the cars, the speed zones, three cars with their four sensors
		Zone("ZZTrafficArea", null, "ZZTrafficArea");
		Zone("ZZSpeedZoneFast");
		Zone("ZZSpeedZoneSlow");
		GameObject[] zz = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			string n = "ZZCar" + (i + 1);
			zz[i] = Zone(n, null, "ZZCar");
			zz[i].transform.position = new Vector3(-12 * i, 0, 0);
			ZZTrafficCarController c = zz[i].AddComponent<ZZTrafficCarController>();
			c.canMove = true;
			c.rotationSpeed = 2;
			c.sensor_front_slowLevel1 = Zone(n + "SensorSlow1", zz[i]);
			c.sensor_front_slowLevel1.AddComponent<ZZTrafficCar_Sensor_Front_Slow_Level1>();
			c.sensor_front_slowLevel2 = Zone(n + "SensorSlow2", zz[i]);
			c.sensor_front_slowLevel2.AddComponent<ZZTrafficCar_Sensor_Front_Slow_Level2>();
			c.sensor_front_slowLevel3 = Zone(n + "SensorSlow3", zz[i]);
			c.sensor_front_slowLevel3.AddComponent<ZZTrafficCar_Sensor_Front_Slow_Level3>();
			c.sensor_front_stop = Zone(n + "SensorStop", zz[i]);
			c.sensor_front_stop.AddComponent<ZZTrafficCar_Sensor_Front_Stop>();
		}
		// a turn to the right, a crossing that picks left or right, the turn's end and its road stabilizer
		ZZTrafficTurningControl turn = Marker("ZZTurn1", "ZZTurn").AddComponent<ZZTrafficTurningControl>();
		turn.goToNext = Pose("ZZTurn1Target", new Vector3(30, 0, 0), 90);
		ZZTrafficTurningControl cross = Marker("ZZTurn2", "ZZTurn").AddComponent<ZZTrafficTurningControl>();
		cross.isMoreThanOne = true;
		cross.goToNextMore = new GameObject[] { Pose("ZZTurn2Left", new Vector3(60, 0, 0), 270), Pose("ZZTurn2Right", new Vector3(60, 0, 0), 90) };
		cross.gameObject.AddComponent<ZZTrafficTurningControlSelection>().goToNext = cross.goToNextMore;
		GameObject turnEnd = Zone("ZZTurnEnd1", null, "ZZTurnEnd");
		turnEnd.transform.position = new Vector3(36, 0, -6);
		turnEnd.transform.eulerAngles = new Vector3(0, 90, 0);
		Marker("ZZStabilizer1", "ZZStabilize").AddComponent<ZZTrafficRoadStabilizer>().turnEnd = turnEnd;

		// TRF cars: two in the street, the generators' prefabs, and the pivoted cars that follow a lane
		Texture2D[] bodies = { new Texture2D(1, 1) { name = "BodyRed" }, new Texture2D(1, 1) { name = "BodyBlue" }, new Texture2D(1, 1) { name = "BodyWhite" } };
		GameObject[] trf = { TrfCar("TRF_Car1", 4, bodies), TrfCar("TRF_Truck", 8, bodies) };
		trf[1].transform.position = new Vector3(0, 0, 20);
		string[] kinds = { "TRF_Car", "TRF_Van", "TRF_Taxi", "TRF_Bus", "TRF_Truck" };
		GameObject[] prefabs = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) prefabs[i] = Host.Prefab(TrfCar(kinds[i], 4, bodies));
		Zone("TrafficGenerator").AddComponent<TrafficGenerator>().carz = prefabs;
		TaxiLevelTrafikGenerateControl taxis = B.Add<TaxiLevelTrafikGenerateControl>("TaxiTrafficGenerator");
		taxis.cars = prefabs;
		taxis.transform.eulerAngles = new Vector3(0, 180, 0);
		Zone("Destroyer");
		Marker("TrafficRoadClosed", "ZZRoadClosed");
		GameObject[] pivots = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			pivots[i] = B.Obj("TRF2Pivot" + (i + 1));
			pivots[i].transform.position = new Vector3(100, 0, 10 * i);
			NewTrafficCarControl2 c = Zone("TRF2Car" + (i + 1), pivots[i], "ZZCar").AddComponent<NewTrafficCarControl2>();
			c.pivotPoint = pivots[i];
			c.startPos = B.Obj("TRF2Start" + (i + 1)).transform;
			c.startPos.position = pivots[i].transform.position;
		}
		foreach (string n in new[] { "TRF_CarBackTrigger", "TRF_CarBackTrigger2", "TRF_CarBackTrigger3", "TRF_CarBackStopTrigger" }) Zone(n, pivots[0].transform.GetChild(0).gameObject);
		foreach (string n in new[] { "Turn_Right", "Turn_Right_Straight", "TRF_End" }) Zone(n);

		B.Add<AreaController>("Area1Cars").cars = zz;
		B.Add<Area2Controller>("Area2Cars").cars = trf;
		B.Add<Area3Controller>("Area3Cars").cars = pivots;

		// the crossing's lights: red lamps show first; signal lamps and a street lamp blink
		GameObject lights = Zone("StreetLights");
		foreach (string n in new[] { "Green1", "Green2", "Red1", "Red2" }) Lamp(n, lights, "signal").SetActive(n[0] == 'R');
		StreetLightControl slc = B.Wire(lights.AddComponent<StreetLightControl>());
		slc.redTimer = 10;
		slc.greenTimer = 10;
		Lamp("StreetLamp1", null, null);

		foreach (string n in new[] { "PDRWalking", "PDRRunning", "PDRFighting_kick", "PDRFighting_punch" }) {
			GameObject p = Zone(n);
			p.AddComponent<Animation>();
			p.AddComponent<PedestrianControl>();
		}
		Zone("ThiefCar").AddComponent<ThieftCarControl>();

		// debug buttons: the traffic camera and a camera riding on a TRF car
		WatchTheTraffic watch = B.Add<WatchTheTraffic>("WatchTheTraffic");
		watch.camera2 = B.Add<Camera>("TrafficCamera");
		watch.camCar = B.Add<Camera>("TRFCarCamera", trf[0]);
		watch.camera2.enabled = watch.camCar.enabled = false;
	}

	// an object with a collider, as triggers and trigger zones are
	static GameObject Zone(string name, GameObject parent = null, string tag = null) {
		GameObject go = B.Obj(name, parent, tag);
		go.AddComponent<BoxCollider>();
		return go;
	}

	// a trigger zone with a renderer its script hides
	static GameObject Marker(string name, string tag) {
		GameObject go = Zone(name, null, tag);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	// a target pose for a turn
	static GameObject Pose(string name, Vector3 position, float y) {
		GameObject go = B.Obj(name);
		go.transform.position = position;
		go.transform.eulerAngles = new Vector3(0, y, 0);
		return go;
	}

	static GameObject Lamp(string name, GameObject parent, string tag) {
		LightBLink l = B.Add<LightBLink>(name, parent, tag);
		l.flare = l.gameObject.AddComponent<LensFlare>();
		l.flare.brightness = 0;
		return l.gameObject;
	}

	// a TRF car: tires, front trigger and a body that takes a random colour
	static GameObject TrfCar(string name, int tires, Texture2D[] bodies) {
		GameObject car = Zone(name, null, "ZZCar");
		car.AddComponent<TrafficCarColliderControl>();
		NewTrafficCarControl c = car.AddComponent<NewTrafficCarControl>();
		c.tires = new GameObject[tires];
		for (int i = 0; i < tires; i++) c.tires[i] = B.Obj(name + "Tire" + (i + 1), car);
		Zone(name + "Front", car).AddComponent<TrafficCarFrontTriggerControl>();
		B.Add<MeshRenderer>(name + "Body", car).gameObject.AddComponent<TrafficCarRandomBodyColor>().bodyUVTexture = bodies;
		return car;
	}
}
