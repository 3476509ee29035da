using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, Boy's and GameController's statics are shared: one test at a time, each from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		// GameController.canEmitt is not reset here; the controller's Start sets it at the first
		// Step.
		Road.Basics(1);
		Boy.isJumping = false;
		Boy.isCrouch = false;
	}

	static void Run(float seconds)
	{
		// Rounding makes the frame count exact despite float division: Run(3.1f) gives 155 frames.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
		{
			Engine.Step(0.02f);
		}
	}

	// The named game script on a new 1x1x1 box tagged RoadBlock, with the prefabs and clips it takes.
	static GameObject Thing(string script, float x, float z)
	{
		GameObject go = Road.Put(script, x, z, "RoadBlock");
		Road.Box(go, 1, 1, 1);
		// Every thing gets an Animation, so the animation property returns a component rather than
		// null.
		go.AddComponent<Animation>();
		// An unlisted name gets no script and yields a bare tagged box.
		switch (script)
		{
			case "RoadBlockCollision":
				RoadBlockCollision block = go.AddComponent<RoadBlockCollision>();
				// Bonus prefabs are out of the scene, so Find sees only their clones.
				block.times = Road.Bonus("Times");
				block.magnet = Road.Bonus("Magnet");
				break;
			case "RoadBlockCollisionDown":
				go.AddComponent<RoadBlockCollisionDown>().times = Road.Bonus("Times");
				break;
			case "RoadBlockCollisionUpDown":
				go.AddComponent<RoadBlockCollisionUpDown>().times = Road.Bonus("Times");
				break;
			case "VehicleCollision":
				go.AddComponent<VehicleCollision>();
				break;
			case "GetGas":
				go.AddComponent<GetGas>().gasSound = Road.Bonus("GasSound");
				break;
			case "VehicleMovements":
				go.AddComponent<VehicleMovements>();
				break;
			case "VehicleMoveHolder":
				VehicleMoveHolder holder = go.AddComponent<VehicleMoveHolder>();
				holder.turnLeft = Road.turnLeft;
				holder.turnRight = Road.turnRight;
				break;
		}
		return go;
	}

	static GameObject Copy(GameObject prefab, float x, float z)
	{
		// The clone is live with its scripts unstarted, so their Start runs at the next Step.
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(prefab);
		copy.transform.position = new Vector3(x, 0, z);
		return copy;
	}

	// The copies of these prefabs that appeared since the last look, each renamed so it counts once.
	static List<GameObject> Emitted(params string[] prefabs)
	{
		var copies = new List<GameObject>();
		foreach (string prefab in prefabs)
		{
			// Renaming the found clone lets the next Find reach the following one; the loop ends
			// when none is left.
			for (GameObject copy; (copy = GameObject.Find(prefab + "(Clone)")) != null; copy.name = "emitted " + prefab)
			{
				copies.Add(copy);
			}
		}
		return copies;
	}

	[Fact]
	public void EmitterHolderStaysAheadOfMainInALaneRolledEveryHalfSecond()
	{
		GameObject emitter = Road.Put("Emitter", 0, 0);
		emitter.AddComponent<EmitterHolder>();
		var lanes = new HashSet<float>();
		for (int i = 0; i < 20; i++)
		{
			GameObject.Find("Main").transform.position = new Vector3(0, 0, i);
			Run(0.5f);
			// The emitter must follow Main at 250 ahead: with Main at z 3, z is 253.
			Assert.Equal(i + 250, emitter.transform.position.z);
			lanes.Add(emitter.transform.position.x);
		}
		// These are the x positions of Lane01 and Lane02 in Road.Basics.
		Assert.Equal(new HashSet<float> { -2.05f, 1.27f }, lanes);
	}

	[Fact]
	public void VehicleEmitterPutsOneOfItsFourVehiclesAtItselfEveryTwoOrThreeSeconds()
	{
		string[] names = { "V0", "V1", "V2", "V3" };
		Road.Put("Emitter", 1, 250).AddComponent<VehicleEmitter>().vehicles = names.Select(Road.Bonus).ToArray();
		var used = new HashSet<string>();
		float last = 0;
		for (int frame = 1; frame <= 1500; frame++)
		{
			Engine.Step(0.02f);
			foreach (GameObject copy in Emitted(names))
			{
				Assert.Equal(new Vector3(1, 0, 250), copy.transform.position);
				// Gaps are rounded to one decimal against float error in frame * 0.02f. Because
				// last starts at 0, the first copy must appear at 2 or 3 s.
				Assert.Contains(Math.Round(frame * 0.02f - last, 1), new[] { 2.0, 3.0 });
				last = frame * 0.02f;
				used.Add(copy.name);
			}
		}
		Assert.Equal(4, used.Count);
		GameController.canEmitt = false;
		Run(5);
		Assert.Empty(Emitted(names));
		GameController.canEmitt = true;
		// A gap is at most 3 s, so 3.1 s after re-enabling gives exactly one copy.
		Run(3.1f);
		Assert.Single(Emitted(names));
	}

	[Fact]
	public void VehicleDrivesInItsLaneAndSwitchesLaneOnTheLaneMessage()
	{
		// The prefab rotation (0,1,0,0) maps local (0,0,1) to (0,0,-1), and z falls from 100 to
		// about 42 in one second.
		GameObject car = Copy(Road.Vehicle("Car"), 1.27f, 100);
		GameObject left = Copy(Road.Vehicle("Car"), -2.05f, 100);
		VehicleMovements movements = car.GetComponent<VehicleMovements>();
		Run(1);
		Assert.Equal(42, car.transform.position.z, 1);
		Assert.InRange(car.transform.position.x, 1.27f, 1.36f);
		Assert.Equal(2, movements.lane);
		Assert.Equal(1, left.GetComponent<VehicleMovements>().lane);
		car.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, movements.lane);
		Assert.True(car.GetComponent<Animation>().IsPlaying("turnRight"));
		Run(0.5f);
		Assert.Equal(-0.65, car.transform.position.x, 1);
		car.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(2, movements.lane);
		Assert.True(car.GetComponent<Animation>().IsPlaying("turnLeft"));
	}

	[Fact]
	public void DetectorTouchingAnythingSwitchesItsVehiclesLane()
	{
		VehicleMovements movements = Copy(Road.Vehicle("Car"), 5, 100).GetComponent<VehicleMovements>();
		// The copied detector sits 8 ahead at z 92; with Box's depth of 4, it overlaps the box at
		// 80 once they are under 2.5 apart in z.
		Road.Box(Road.Put("Box", 5, 80), 1, 1, 1);
		Run(0.1f);
		Assert.Equal(2, movements.lane);
		Run(0.2f);
		Assert.Equal(1, movements.lane);
	}

	[Fact]
	public void HolderCarMovesAndTurnsByItsXBand()
	{
		float[] xs = { -2, 0, 2.6f, 3 };
		VehicleMoveHolder[] cars = xs.Select(x => Thing("VehicleMoveHolder", x, 100).GetComponent<VehicleMoveHolder>()).ToArray();
		var played = cars.Select(c => new HashSet<string>()).ToArray();
		for (int frame = 0; frame < 200; frame++)
		{
			Engine.Step(0.02f);
			for (int i = 0; i < cars.Length; i++)
			{
				// Collects each clip seen playing in any frame.
				played[i].UnionWith(new[] { "turnLeft", "turnRight" }.Where(cars[i].animation.IsPlaying));
			}
		}
		// After 4 s, the two left cars are 80 lower in z, the car at 2.6 has not moved and the one
		// at 3 is 80 higher.
		Assert.Equal(new[] { 20.0, 20.0, 100.0, 180.0 }, cars.Select(c => Math.Round(c.transform.position.z, 1)));
		Assert.Equal(new[] { "turnLeft" }, played[0]);
		Assert.Contains("turnRight", played[1]);
		Assert.Empty(played[2]);
		Assert.Empty(played[3]);
		Assert.False(cars[3].canTurnLeft || cars[3].canTurnRight);
	}

	[Theory]
	[InlineData("RoadBlockCollision", 2f, "Times", "Magnet")]
	[InlineData("RoadBlockCollisionDown", 0.5f, "Times")]
	[InlineData("RoadBlockCollisionUpDown", 0.5f, "Times")]
	public void BlockPutsItsBonusAboveItAtStartOrNone(string script, float height, params string[] bonuses)
	{
		var seen = new HashSet<string>();
		for (int seed = 0; seed < 30; seed++)
		{
			Road.Basics(seed);
			Thing(script, 5, 30);
			Engine.Step(0.02f);
			// Takes the first bonus clone found; a clone is positioned over the block at the given
			// height.
			GameObject bonus = bonuses.Select(b => GameObject.Find(b + "(Clone)")).FirstOrDefault(b => b != null);
			seen.Add(bonus?.name ?? "none");
			if (bonus != null)
			{
				Assert.Equal(new Vector3(5, height, 30), bonus.transform.position);
			}
		}
		// Thirty seeds must produce every outcome: for RoadBlockCollision, Times, Magnet and none
		// make 3.
		Assert.Equal(bonuses.Length + 1, seen.Count);
	}

	[Theory]
	[InlineData("RoadBlockCollision", false, false, true)]
	[InlineData("RoadBlockCollision", true, false, false)]
	[InlineData("RoadBlockCollision", false, true, true)]
	[InlineData("RoadBlockCollisionDown", true, false, true)]
	[InlineData("RoadBlockCollisionDown", false, true, false)]
	[InlineData("RoadBlockCollisionUpDown", false, false, true)]
	[InlineData("RoadBlockCollisionUpDown", true, false, false)]
	[InlineData("RoadBlockCollisionUpDown", false, true, false)]
	[InlineData("VehicleCollision", true, true, true)]
	public void BoyFallsAtAnObstacleUnlessHisMoveClearsIt(string script, bool jumping, bool crouching, bool falls)
	{
		Boy.isJumping = jumping;
		Boy.isCrouch = crouching;
		// The obstacle at the origin overlaps the boy's box. Step runs Start before Touch, so
		// canEmitt is true before the contact can clear it.
		Thing(script, 0, 0);
		Engine.Step(0.02f);
		Assert.Equal(!falls, GameController.canEmitt);
		Assert.Equal(!falls, GameObject.Find("MainShadow") != null);
	}

	[Theory]
	[InlineData("RoadBlockCollision")]
	[InlineData("RoadBlockCollisionDown")]
	[InlineData("RoadBlockCollisionUpDown")]
	[InlineData("VehicleCollision")]
	public void OnlyAnObstacleTaggedRoadBlockTurnsTheVehicleOfADetector(string script)
	{
		Thing(script, 10, 0);
		Thing(script, 20, 0).tag = "Untagged";
		VehicleMovements[] vehicles = new[] { 10, 20 }.Select(x =>
		{
			GameObject vehicle = Copy(Road.Vehicle("Car"), x, 100);
			// This detector has only a box and the tag, no script, and the vehicle at z 100
			// touches nothing. Any lane change must come from the obstacle's own script.
			Road.Box(Road.Put("Detector", x, 0, "VehicleDetector"), 1, 1, 4).transform.parent = vehicle.transform;
			return vehicle.GetComponent<VehicleMovements>();
		}).ToArray();
		Engine.Step(0.02f);
		Assert.Equal(1, vehicles[0].lane);
		Assert.Equal(2, vehicles[1].lane);
	}

	[Fact]
	public void ScriptsRemoveTheirObjectFiftyBehindMain()
	{
		GameObject.Find("Main").transform.position = new Vector3(0, 0, 100);
		string[] scripts = { "RoadBlockCollision", "RoadBlockCollisionDown", "RoadBlockCollisionUpDown", "GetGas", "VehicleMovements", "VehicleMoveHolder" };
		for (int i = 0; i < scripts.Length; i++)
		{
			Thing(scripts[i], 10 + 4 * i, 50.2f).name = "kept " + i;
			Thing(scripts[i], 12 + 4 * i, 49.8f).name = "gone " + i;
		}
		// The tiny step keeps moving scripts from carrying a thing across that line.
		Engine.Step(0.001f);
		for (int i = 0; i < scripts.Length; i++)
		{
			Assert.True(GameObject.Find("kept " + i) != null, scripts[i]);
			Assert.True(GameObject.Find("gone " + i) == null, scripts[i]);
		}
	}

	[Fact]
	public void OpponentTouchingTheBoyMakesHimFall()
	{
		GameObject opponent = Road.Put("Opponent", 10, 0);
		opponent.AddComponent<OpponentCollision>();
		Road.Box(opponent, 1, 1, 1);
		// Touching a plain box must not count; only the move onto the boy at the origin does.
		Road.Box(Road.Put("Box", 10, 0), 1, 1, 1);
		Run(0.1f);
		Assert.True(GameController.canEmitt);
		opponent.transform.position = new Vector3(0, 0, 0);
		Run(0.1f);
		Assert.False(GameController.canEmitt);
	}

	[Fact]
	public void GasCanTouchedByTheBoyMovesTheGaugeOnceAndGoes()
	{
		Thing("GetGas", 0, 0);
		Thing("GetGas", 10, 0).name = "Untouched";
		Road.Box(Road.Put("Box", 10, 0), 1, 1, 1);
		Run(0.1f);
		// The can stays in contact for several frames, yet the gauge moves once, to -0.18, and the
		// can is gone.
		Assert.Equal(-0.18, GameObject.Find("GUIGasIndicator").transform.position.x, 3);
		Assert.NotNull(GameObject.Find("GasSound(Clone)"));
		Assert.Null(GameObject.Find("GetGas"));
		Assert.NotNull(GameObject.Find("Untouched"));
	}

	[Fact]
	public void ObjectMovesTowardTheBoyAndGoesFiftyBehindHim()
	{
		GameObject.Find("Main").transform.position = new Vector3(0, 0, -1000);
		GameObject block = Road.Put("Block", 5, 0);
		block.AddComponent<ObjectMove>();
		Run(1);
		// At 20 per second the block passes z -50 between 2.4 s (-48) and 2.6 s (-52).
		Assert.Equal(-20, block.transform.position.z, 1);
		Run(1.4f);
		Assert.NotNull(GameObject.Find("Block"));
		Run(0.2f);
		Assert.Null(GameObject.Find("Block"));
	}

	[Fact]
	public void FallAtTheRoadBlockStopsTheTrafficOfTheRoadScene()
	{
		Road.Load(1);
		int before = 0;
		for (int frame = 1; frame <= 600; frame++)
		{
			Engine.Step(0.02f);
			int emitted = Emitted("Car", "Truck", "Bus", "Opponent").Count;
			if (GameController.canEmitt)
			{
				before += emitted;
				// Emissions are summed only while traffic runs, and the fall must come before
				// frame 450, which is 9 s.
				Assert.True(frame < 450, "the boy falls at the road block before 9 s");
			}
			else
			{
				Assert.Equal(0, emitted);
			}
		}
		Assert.True(before >= 2);
		Assert.Null(GameObject.Find("MainShadow"));
	}
}
