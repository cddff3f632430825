/*
 * Reads comma-separated triples from the serial port named in the first line of portsettings.txt
 * beside the running assembly. Each reading becomes a cube, turns the object toward its horizontal
 * direction, and is shown on screen. Start opens the port that Update reads and OnDestroy closes.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.Globalization;
using System.Reflection;
using UnityEngine;


public class serialRotation : MonoBehaviour {

	protected SerialPort stream;
	private string value;
	
	/// <summary>
	/// Holds the rotation applied last frame so the next one can undo it.
	/// </summary>
	float[] lastRot = new float[3];

	double A_angle;
	double B_angle;

	double XV;
	double YV;
	double ZV;

	private string curDir;
	float scaler;
	bool scaler_flag = false;
	// Use this for initialization
	void Start () {
		curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		string[] com_text = File.ReadAllLines(Path.Combine(curDir, "portsettings.txt"));
		string comport = com_text[0];
		stream = new SerialPort(comport, 9600);
		stream.ReadTimeout = 50;
		stream.Open();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// ReadLine waits at most the read timeout for a full line.
		try { value = stream.ReadLine(); }
		catch (TimeoutException) { return; }
		string[] s = value.Split(new char[] {','});
			// Lines with fewer than three fields or an empty one are skipped, and fields after the
			// third are ignored.
			if (s.Length >= 3 && s[0] != string.Empty && s[1] != string.Empty && s[2] != string.Empty)
			{
			XV = double.Parse(s[0], CultureInfo.InvariantCulture);
			YV = double.Parse(s[1], CultureInfo.InvariantCulture);
			ZV = double.Parse(s[2], CultureInfo.InvariantCulture);


			
			// Fixed from the first reading so its magnitude maps to a distance of 10; a first
			// reading of all zeros leaves it to a later one.
			if(!scaler_flag)
			{
				scaler = (float)(System.Math.Sqrt(XV * XV + YV * YV + ZV * ZV) / 10);
				scaler_flag = scaler != 0;
			}

			// For a first reading of (3,4,0), scaler is 0.5, so the cube lands at (6,8,0).
			float xcube = (float)XV / scaler;
			float ycube = (float)YV / scaler;
			float zcube = (float)ZV / scaler;
			
			AddCube(xcube, ycube, zcube);

			// Measured from the Y axis, so (1,0,z) gives 90 and no turn.
			A_angle = System.Math.Atan2(XV, YV) * (180 / System.Math.PI);
			B_angle = System.Math.Atan2(ZV, System.Math.Sqrt(XV * XV + YV * YV)) * (180 / System.Math.PI);


			//rotate
			transform.Rotate(0 - lastRot[0], (float)A_angle - 90 - lastRot[1], 0 - lastRot[2], Space.Self);

			lastRot[0] = 0;
			lastRot[1] = (float)A_angle - 90;
			lastRot[2] = 0;

			stream.BaseStream.Flush();
			}
	}
	void OnDestroy()
	{
		stream.Close();
	}

	private void OnGUI()
	{

			GUI.Label(new Rect(10, 10, 300, 100), "X axis: " + XV.ToString("0.0"));
			GUI.Label(new Rect (10,30,300,100), "Y axis: " + YV.ToString("0.0"));
			GUI.Label(new Rect (10,50,300,100), "Z axis: " + ZV.ToString("0.0"));

	}


	/// <summary>
	/// Each call leaves a new 0.2-unit cube, so readings build a trail.
	/// </summary>
	void AddCube(float xcube, float ycube, float zcube)
	{

		
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		cube.transform.localScale = new Vector3 (0.2f,0.2f,0.2f);
		cube.transform.position = new Vector3(xcube, ycube, zcube);


	}
}
