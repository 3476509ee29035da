// The start: builds, in code, the road scene that Unity would load, runs it on the stand-in engine
// in 0.02 s frames, and prints one line a second.
using System;
using System.Globalization;
using UnityEngine;

float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 12;
int seed = args.Length > 1 ? int.Parse(args[1]) : 1;
Road.Load(seed);
for (int frame = 1; frame <= Math.Round(seconds / 0.02f); frame++)
{
	VehicleCount.live = 0;
	Engine.Step(0.02f);
	if (frame % 50 == 0)
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0,3}s  vehicles={1}  gas x={2:0.00}  shadow={3}  canEmitt={4}",
			frame / 50, VehicleCount.live, GameObject.Find("GUIGasIndicator").transform.position.x,
			GameObject.Find("MainShadow") != null ? "yes" : "no", GameController.canEmitt));
	}
}

public static class Road
{
	public static readonly AnimationClip turnLeft = new AnimationClip { name = "turnLeft" };

	public static readonly AnimationClip turnRight = new AnimationClip { name = "turnRight" };

	public static GameObject Put(string name, float x, float z, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	public static Collider Box(GameObject go, float x, float y, float z)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	public static GameObject Bonus(string name)
	{
		return Engine.Prefab(new GameObject(name));
	}

	// What the scripts look for by name, and a GameController. The boy stands at the origin, between the lanes.
	public static void Basics(int seed)
	{
		Engine.Reset(seed);
		Put("Main", 0, 0);
		Put("MainShadow", 0, 0);
		Put("GUIGasIndicator", 0, 0);
		Put("Lane01", -2.05f, 0);
		Put("Lane02", 1.27f, 0);
		Put("GameController", 0, 0).AddComponent<GameController>();
		GameObject boy = Put("Boy", 0, 0, "Player");
		boy.AddComponent<Boy>();
		Box(boy, 0.5f, 2, 0.5f);
	}

	// A vehicle prefab turned to drive toward -z, with a detector 8 ahead of it.
	public static GameObject Vehicle(string name)
	{
		GameObject vehicle = Put(name, 0, 0);
		vehicle.transform.rotation = new Quaternion(0, 1, 0, 0);
		VehicleMovements movements = vehicle.AddComponent<VehicleMovements>();
		movements.turnLeft = turnLeft;
		movements.turnRight = turnRight;
		vehicle.AddComponent<VehicleCollision>();
		vehicle.AddComponent<Animation>();
		Box(vehicle, 1.5f, 1.5f, 3);
		GameObject detector = Put("Detector", 0, -8, "VehicleDetector");
		detector.AddComponent<VehicleDetector>();
		Box(detector, 1, 1, 4);
		detector.transform.parent = vehicle.transform;
		return Engine.Prefab(vehicle);
	}

	// The road scene: the emitter 250 ahead, a holder car, a block of each kind and a gas can coming at the boy.
	public static void Load(int seed)
	{
		Basics(seed);
		GameObject emitter = Put("Emitter", 0, 250);
		emitter.AddComponent<EmitterHolder>();
		GameObject[] vehicles = { Vehicle("Car"), Vehicle("Truck"), Vehicle("Bus"), Vehicle("Opponent") };
		vehicles[3].AddComponent<OpponentCollision>();
		foreach (GameObject vehicle in vehicles)
		{
			vehicle.AddComponent<VehicleCount>();
		}
		emitter.AddComponent<VehicleEmitter>().vehicles = vehicles;
		GameObject holderCar = Put("HolderCar", -2.05f, 100);
		VehicleMoveHolder holder = holderCar.AddComponent<VehicleMoveHolder>();
		holder.turnLeft = turnLeft;
		holder.turnRight = turnRight;
		holderCar.AddComponent<Animation>();
		RoadBlockCollision block = Moving("RoadBlock", 0, 160, "RoadBlock").AddComponent<RoadBlockCollision>();
		block.times = Bonus("Times");
		block.magnet = Bonus("Magnet");
		Moving("RoadBlockDown", -2.05f, 60, "RoadBlock").AddComponent<RoadBlockCollisionDown>().times = Bonus("Times");
		Moving("RoadBlockUpDown", 1.27f, 100, "RoadBlock").AddComponent<RoadBlockCollisionUpDown>().times = Bonus("Times");
		Moving("GasCan", 0, 60, "Untagged").AddComponent<GetGas>().gasSound = Bonus("GasSound");
	}

	static GameObject Moving(string name, float x, float z, string tag)
	{
		GameObject go = Put(name, x, z, tag);
		go.AddComponent<ObjectMove>();
		Box(go, 1, 1, 1);
		return go;
	}
}

// Counts the live vehicles: each one adds itself in every frame's Update.
public class VehicleCount : MonoBehaviour
{
	public static int live;

	public virtual void Update()
	{
		live++;
	}
}
