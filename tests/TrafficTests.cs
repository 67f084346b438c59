// City traffic in 04NewCityLow: ZZ and TRF cars, areas, generators, lights, pedestrians, debug buttons.
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests {
	// The city with every area on and the TRF cars free to move, as the player's trigger and the mission would leave them.
	static void City() {
		Game.Start("04NewCityLow", false, ("assetString", "English"));
		AreasControl.area1Active = AreasControl.area2Active = AreasControl.area3Active = true;
		MissionSystem.moveCars = true;
	}

	static Vector3 Pos(string name) { return Game.Obj(name).transform.position; }

	static int Clones(float y) { return Host.Objects().Count(g => g.name.EndsWith("(Clone)") && Mathf.Abs(g.transform.eulerAngles.y - y) < 1); }

	[Fact] // The player drives into the areas: cars show and move, the debug buttons switch cameras and restart.
	public void TrafficRunsInTheCity() {
		Game.Start("04NewCityLow", false, ("assetString", "English"));
		MissionSystem.moveCars = true;
		Game.Do("trigger PlayerTrigger AREA1 enter\ntrigger PlayerTrigger AREA2 enter\nframes 1\ntrigger ZZCar1 ZZTrafficArea enter\nframes 30");
		Assert.Equal(8, Pos("ZZCar1").x, 1);
		Assert.InRange(Pos("TRF_Car1").z, 8f, 8.4f);
		Assert.Contains(Game.Obj("TRF_Car1Body").renderer.material.mainTexture.name, new[] { "BodyRed", "BodyBlue", "BodyWhite" });
		Game.Do("gui Watch Traffic\nframes 1\ngui Watch TRF Car\nframes 1");
		Assert.True(Game.Get<Camera>("TrafficCamera").enabled && Game.Get<Camera>("TRFCarCamera").enabled);
		Game.Do("gui Watch Traffic\nframes 1");
		Assert.True(!Game.Get<Camera>("TrafficCamera").enabled && Game.Get<Camera>("TRFCarCamera").enabled);
		Game.Do("trigger PlayerTrigger AREA1 exit\nframes 1");
		Assert.False(Game.Obj("ZZCar1").activeSelf);
		Assert.Empty(Host.exceptions);
		Game.Do("gui RESTART\nframes 1");
		Assert.False(Game.Get<Camera>("TRFCarCamera").enabled);
		Assert.Equal(0, Pos("TRF_Car1").z, 1);
		Assert.Empty(Host.exceptions);
	}

	[Fact] // A ZZ car's speed: the nearest sensor wins (stop, level 3, 2, 1), scaled by the fast or slow zone; only ZZCars trip sensors, and one still inside keeps it tripped.
	public void ZZSpeedFollowsSensorsAndZones() {
		City();
		var car = Game.Get<ZZTrafficCarController>("ZZCar1");
		var steps = new (string cmd, float speed)[] {
			("ZZCar1 ZZTrafficArea enter", 8), ("ZZCar1 ZZSpeedZoneFast enter", 14), ("ZZCar1SensorSlow1 ZZCar2 enter", 9),
			("ZZCar1SensorSlow2 ZZCar2 enter", 6), ("ZZCar1SensorSlow3 ZZCar2 enter", 4), ("ZZCar1SensorStop ZZCar2 enter", 0),
			("ZZCar1SensorStop ZZCar3 enter", 0), ("ZZCar1SensorStop ZZCar2 exit", 0), ("ZZCar1SensorStop ZZCar3 exit", 4),
			("ZZCar1 ZZSpeedZoneFast exit", 3), ("ZZCar1 ZZSpeedZoneSlow enter", 2),
			("ZZCar1SensorSlow3 ZZCar2 exit", 2), ("ZZCar1SensorSlow2 ZZCar2 exit", 3), ("ZZCar1SensorSlow1 ZZCar2 exit", 4),
			("ZZCar1SensorStop StreetLights enter", 4), ("ZZCar1 ZZSpeedZoneSlow exit", 8) };
		foreach (var s in steps) {
			Game.Do("trigger " + s.cmd + "\nframes 2");
			Assert.True(Mathf.Abs(s.speed - car.calculatedSpeed / Host.step) < 0.01f, s.cmd);
		}
	}

	[Fact] // A turn blinds the sensors and eases the car toward its target; the turn end restores them; the stabilizer snaps to the road.
	public void ZZTurnEasesTowardTargetAndStabilizes() {
		City();
		GameObject car = Game.Obj("ZZCar1");
		Game.Do("trigger ZZCar1 ZZTrafficArea enter\ntrigger ZZCar1 ZZTurn1 enter\nframes 30");
		Assert.False(Game.Obj("ZZCar1SensorStop").activeSelf);
		Assert.InRange(car.transform.eulerAngles.y, 60, 89);
		Game.Do("trigger ZZCar1 ZZTurnEnd1 enter\nframes 1");
		Assert.True(Game.Obj("ZZCar1SensorStop").activeSelf);
		float y = car.transform.eulerAngles.y;
		Game.Do("trigger ZZCar1 ZZStabilizer1 enter");
		Assert.True(Vector3.Distance(car.transform.position, new Vector3(36, 0, -6)) < 0.01f && y < 89.9f);
		Assert.Equal(90, car.transform.eulerAngles.y, 2);
		var cross = Game.Get<ZZTrafficTurningControl>("ZZTurn2");
		Game.Do("trigger ZZCar1 ZZTurn2 enter");
		Assert.Contains(cross.goToNext, cross.goToNextMore);
		Assert.Same(cross.goToNext, car.GetComponent<ZZTrafficCarController>().toRotationObject);
	}

	[Fact] // Leaving the traffic area puts a ZZ car back and stops it; an area switched off hides its cars back at their start.
	public void AreaResetsItsCars() {
		City();
		string[] cars = { "ZZCar1", "TRF_Car1", "TRF2Pivot1" };
		Vector3[] first = cars.Select(Pos).ToArray();
		Game.Do("trigger ZZCar1 ZZTrafficArea enter\nframes 30\ntrigger ZZCar1 ZZTrafficArea exit\nframes 10");
		Assert.Equal(first[0], Pos("ZZCar1"));
		Game.Do("trigger ZZCar1 ZZTrafficArea enter\nframes 30");
		Assert.All(cars, (c, i) => Assert.True(Vector3.Distance(first[i], Pos(c)) > 5, c));
		AreasControl.area1Active = AreasControl.area2Active = AreasControl.area3Active = false;
		Game.Do("frames 1");
		Assert.All(cars, (c, i) => Assert.True(!Game.Obj(c).activeSelf && Vector3.Distance(first[i], Pos(c)) < 0.01f, c));
	}

	[Fact] // A TRF car stops behind a car, the player or the lights, drives on when clear, ignores closed roads and ends at the destroyer.
	public void TrfCarStopsBehindAndEndsAtDestroyer() {
		City();
		var car = Game.Get<NewTrafficCarControl>("TRF_Car1");
		Game.Do("frames 1\ntrigger TRF_Car1Front ZZCar1 enter\nframes 1");
		Vector3 p = Pos("TRF_Car1");
		Quaternion tire = Game.Obj("TRF_Car1Tire1").transform.rotation, tire8 = Game.Obj("TRF_TruckTire8").transform.rotation;
		Game.Do("frames 10");
		Assert.True(p == Pos("TRF_Car1") && tire == Game.Obj("TRF_Car1Tire1").transform.rotation && tire8 != Game.Obj("TRF_TruckTire8").transform.rotation);
		Game.Do("trigger TRF_Car1Front StreetLights exit\nframes 30\ntrigger TRF_Car1 TrafficRoadClosed enter");
		Assert.Equal(p.z + 8, Pos("TRF_Car1").z, 1);
		Assert.Contains((Game.Obj("TRF_Car1").collider, Game.Obj("TrafficRoadClosed").collider), Host.ignoredCollisions);
		Game.Do("trigger TRF_Car1Front Destroyer enter\nframes 1");
		Assert.DoesNotContain(Host.Objects(), g => g.name == "TRF_Car1");
		Assert.Empty(Host.exceptions);
	}

	[Fact] // A lane car: 10 free, 8/6/2 by the back triggers it stays in, 0 at the stop trigger; turns right to 90; TRF_End sends it back.
	public void LaneCarSlowsTurnsAndTeleports() {
		City();
		var car = Game.Get<NewTrafficCarControl2>("TRF2Car2");
		var steps = new (string cmd, float speed)[] { ("TRF_CarBackTrigger stay", 8), ("TRF_CarBackTrigger2 stay", 6), ("TRF_CarBackTrigger3 stay", 2),
			("TRF_CarBackStopTrigger stay", 0), ("TRF_CarBackStopTrigger exit", 2), ("TRF_CarBackTrigger exit", 10) };
		foreach (var s in steps) {
			Game.Do("trigger TRF2Car2 " + s.cmd + "\nframes 1");
			Assert.True(s.speed == car.speed, s.cmd);
		}
		GameObject pivot = Game.Obj("TRF2Pivot2");
		Game.Do("trigger TRF2Car2 Turn_Right enter\nframes 30");
		Assert.Equal(90, pivot.transform.localEulerAngles.y, 2);
		Game.Do("trigger TRF2Car2 TRF_End enter");
		Assert.True(pivot.transform.position == Pos("TRF2Start2") && pivot.transform.localEulerAngles == Vector3.zero);
	}

	[Fact] // The generator spawns a prefab clone after 25 s, then one every 10 to 25 s, none while on a PointTrigger.
	public void GeneratorsSpawnFromTheirPrefabs() {
		City();
		var gen = Game.Get<TrafficGenerator>("TrafficGenerator");
		Game.Do("frames 735");
		Assert.Equal(0, Clones(0));
		Game.Do("frames 20");
		GameObject car = Host.Objects().Single(g => g.name.EndsWith("(Clone)") && g.transform.eulerAngles.y < 1);
		Assert.Contains(car.name, new[] { "TRF_Car(Clone)", "TRF_Van(Clone)", "TRF_Taxi(Clone)", "TRF_Bus(Clone)", "TRF_Truck(Clone)" });
		Assert.NotNull(car.transform.Find(car.name.Replace("(Clone)", "Front")));
		var waits = new System.Collections.Generic.List<float>();
		for (int n = 1; waits.Count < 16; n = Clones(0)) {
			Game.Do("frames 1");
			if (Clones(0) > n) waits.Add(gen.generateTimer);
		}
		Assert.All(waits, w => Assert.InRange(w, 10f, 25f));
		int made = Clones(0);
		Game.Do("trigger TrafficGenerator PointTrigger enter\nframes 800");
		Assert.Equal(made, Clones(0));
		Game.Do("trigger TrafficGenerator PointTrigger exit\nframes 1");
		Assert.Equal(made + 1, Clones(0));
		Assert.Empty(Host.exceptions);
	}

	[Fact] // The taxi-level generator sends its prefabs in turn (the bus, then the fifth, the truck) and each car lasts 70 s.
	public void TaxiGeneratorCyclesItsCars() {
		Random.seed = 1;
		City();
		var gen = Game.Get<TaxiLevelTrafikGenerateControl>("TaxiTrafficGenerator");
		Game.Do("frames " + (int)(gen.timer * 30 + 2));
		GameObject first = Host.Objects().Single(g => g.name.EndsWith("(Clone)") && g.transform.eulerAngles.y > 179);
		float wait = gen.timer;
		Game.Do("frames " + (int)(wait * 30 + 2));
		GameObject second = Host.Objects().Single(g => g.name.EndsWith("(Clone)") && g.transform.eulerAngles.y > 179 && g != first);
		Assert.Equal(new[] { "TRF_Bus(Clone)", "TRF_Truck(Clone)" }, new[] { first.name, second.name });
		Game.Do("frames " + (int)((70 - wait) * 30 - 6));
		Assert.True(first != null);
		Game.Do("frames 6");
		Assert.True(first == null && second != null);
	}

	[Fact] // The thief car drives straight on at 7 units a second.
	public void ThiefCarDrivesOn() {
		City();
		Game.Do("frames 30");
		Assert.Equal(7, Pos("ThiefCar").z, 2);
	}

	[Fact] // The lights turn green after greenTimer and red again after redTimer, moving the blocking collider.
	public void StreetLightsSwitchOnTheirTimers() {
		City();
		Game.Do("frames 295");
		Assert.True(Game.Obj("Red1").activeSelf && !Game.Obj("Green1").activeSelf);
		Game.Do("frames 10");
		Assert.True(!Game.Obj("Red2").activeSelf && Game.Obj("Green2").activeSelf && Game.Get<BoxCollider>("StreetLights").center == Vector3.zero);
		Game.Do("frames 290");
		Assert.True(Game.Obj("Green1").activeSelf);
		Game.Do("frames 10");
		Assert.True(Game.Obj("Red1").activeSelf && !Game.Obj("Green1").activeSelf && Game.Get<BoxCollider>("StreetLights").center == Vector3.up);
	}

	[Fact] // Signal lamps pulse 0..0.5 at 0.75/s, other lamps 0..0.7 at 1/s, turning only after crossing a bound.
	public void LampsBlinkWithinTheirBounds() {
		City();
		LensFlare signal = Game.Get<LensFlare>("Red1"), lamp = Game.Get<LensFlare>("StreetLamp1");
		var seen = Enumerable.Range(0, 90).Select(_ => { Game.Do("frames 1"); return (s: signal.brightness, l: lamp.brightness); }).ToArray();
		Assert.InRange(seen.Max(b => b.s), 0.5f, 0.526f);
		Assert.InRange(seen.Max(b => b.l), 0.7f, 0.734f);
		Assert.InRange(seen.Min(b => b.s), -0.026f, 0.001f);
		Assert.All(seen.Skip(1).Zip(seen), b => Assert.True(Mathf.Abs(Mathf.Abs(b.First.s - b.Second.s) - 0.025f) < 1e-4f && Mathf.Abs(Mathf.Abs(b.First.l - b.Second.l) - 1f / 30) < 1e-4f));
	}

	[Fact] // Pedestrians walk, run or fight by name; a ZZCar knocks one down for good, anything else does not.
	public void PedestriansWalkAndFallUnderCars() {
		City();
		Game.Do("frames 30\ntrigger PDRWalking ZZCar1 enter\ntrigger PDRRunning StreetLights enter\nframes 1");
		Vector3 walk = Pos("PDRWalking"), run = Pos("PDRRunning");
		Assert.InRange(walk.magnitude, 1.4f, 1.6f);
		Assert.True(Game.Get<Animation>("PDRFighting_kick").IsPlaying("attack_kick") && Game.Get<Animation>("PDRFighting_punch").IsPlaying("attack_hand"));
		Game.Do("frames 30");
		Assert.True(walk == Pos("PDRWalking") && Game.Get<Animation>("PDRWalking").IsPlaying("death backward"));
		Assert.True(Vector3.Distance(run, Pos("PDRRunning")) > 3 && Game.Get<Animation>("PDRRunning").IsPlaying("run"));
	}
}
