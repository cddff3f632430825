// The engine's part: starts the scripts, runs a frame a line of input, then destroys the sensor.
using System;
using System.Reflection;
using UnityEngine;

// Each input line holds a button word and three numbers, which become the stub Input state that
// both scripts read during Update and OnGUI; one printed line per frame then reports the resulting
// pose, angles and cubes.
camera_rotate cam = new camera_rotate();
cam.transform.position = new Vector3(0, 0, -20);
serialRotation sensor = new serialRotation();
MonoBehaviour[] scripts = { cam, sensor };
foreach (MonoBehaviour script in scripts)
	Call(script, "Start");

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] f = line.Split(' ');
	// Any other first word, such as "-", leaves both flags false for that frame.
	Input.buttonDown = f[0] == "down";
	Input.buttonUp = f[0] == "up";
	Input.axes["Mouse X"] = float.Parse(f[1]);
	Input.axes["Mouse Y"] = float.Parse(f[2]);
	Input.axes["Mouse ScrollWheel"] = float.Parse(f[3]);
	foreach (MonoBehaviour script in scripts)
	{
		Call(script, "Update");
		Call(script, "OnGUI");
	}
	int cubes = GameObject.scene.Count;
	Console.WriteLine($"camera {V(cam.transform.position)} {V(cam.transform.rotation.eulerAngles)} object {V(sensor.transform.rotation.eulerAngles)} cubes {cubes} {(cubes > 0 ? V(GameObject.scene[cubes - 1].transform.position) : "")}");
}
Call(sensor, "OnDestroy");

static void Call(MonoBehaviour script, string name)
{
	// Only non-public instance methods are found; a script lacking the method is skipped by the
	// null-conditional.
	script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
}

static string V(Vector3 v)
{
	return $"{v.x:0.##} {v.y:0.##} {v.z:0.##}";
}
