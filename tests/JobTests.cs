/*
 * Runs the built example as a child process: socat links two pseudo-terminals, the port path goes
 * into portsettings.txt beside the assembly, the readings go into the other end, and mouse frames
 * go to standard input; each test checks the parsed per-frame lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// One class, so the tests run one at a time, each on its own socat pair.
public class JobTests {
	const string Still = "- 0 0 0\n";
	static string Output;

	// Each frame's line, split: camera position 1-3 and angles 4-6, object angles 8-10, cubes 12, newest 13-15.
	static string[][] Run (string frames, string readings = "", string lang = "C") {
		string port = Path.GetTempPath() + Guid.NewGuid();
		using Process socat = Process.Start("socat", $"pty,raw,echo=0,link={port} pty,raw,echo=0,link={port}in");
		while (!File.Exists(port + "in")) Thread.Sleep(20);
		string dll = typeof(serialRotation).Assembly.Location;
		File.WriteAllText(Path.GetDirectoryName(dll) + "/portsettings.txt", port);
		File.WriteAllText(port + "in", readings);
		// timeout stops a hung run after 20 seconds; LC_ALL sets the culture the child formats
		// numbers in.
		Process example = Process.Start(new ProcessStartInfo("env", $"LC_ALL={lang} timeout 20 dotnet {dll}") { RedirectStandardInput = true, RedirectStandardOutput = true });
		example.StandardInput.Write(frames);
		// Closing standard input ends the driver's read loop, so it calls OnDestroy and exits,
		// letting ReadToEnd return.
		example.StandardInput.Close();
		Output = example.StandardOutput.ReadToEnd();
		socat.Kill();
		return Output.Split('\n').Where(l => l.StartsWith("camera")).Select(l => l.Split(' ')).ToArray();
	}

	static void Near (string[] line, int at, params double[] want) {
		// Precision 1 makes xUnit round both values to one decimal place before comparing.
		for (int i = 0; i < want.Length; i++) Assert.Equal(want[i], double.Parse(line[at + i]), 1);
	}

	[Fact]
	public void OrbitTurnsAboutUpWhileTheButtonIsHeld () {
		// The 45 sent after up must not turn the camera, so frame 3 must match frame 1.
		string[][] f = Run("down 0 0 0\n- 45 0 0\nup 0 0 0\n- 45 0 0\n");
		Near(f[1], 1, -20, 0, 0, 0, 90, 0);
		Near(f[3], 1, -20, 0, 0, 0, 90, 0);
	}

	[Fact]
	public void PitchStopsAtItsLimitAndMovesBackOut () {
		string[][] f = Run("down 0 0 0\n- 0 -43 0\n- 0 -43 0\n- 0 43 0\n");
		Near(f[2], 4, 86);
		Near(f[3], 4, 0);
	}

	[Fact]
	public void ZoomScalesTheDistanceAndKeepsTheView () {
		string[][] f = Run("- 0 0 -1\n- 0 0 1\n");
		Near(f[0], 1, 0, 0, -22, 0, 0, 0);
		Near(f[1], 1, 0, 0, -20);
	}

	[Fact]
	public void PlotAddsACubeALineAndSkipsIncompleteLines () {
		string[][] f = Run(Still + Still + Still + Still, "3,4,0\n0,5,0\n,1,2\n1,2\n");
		Near(f[0], 12, 1, 6, 8, 0);
		Near(f[3], 12, 2, 0, 10, 0);
	}

	[Fact]
	public void PlotScalesFromTheFirstNonZeroReading () {
		string[][] f = Run(Still + Still + Still, "0,0,0\n3,4,0\n0,5,0\n");
		Near(f[1], 13, 6, 8, 0);
		Near(f[2], 13, 0, 10, 0);
	}

	[Fact]
	public void HeadingTurnsTheObjectAndReplacesItsLastTurn () {
		string[][] f = Run(Still + Still, "3,4,0\n0,5,0\n");
		Near(f[0], 9, 306.87);
		Near(f[1], 9, 270);
	}

	[Fact]
	public void ReadoutShowsTheLatestValues () {
		Run(Still, "1.24,-2,3.06\n", "de_DE.UTF-8");
		// de_DE uses a decimal comma, so 1.24 is expected to show as 1,2.
		Assert.Contains("X axis: 1,2\nY axis: -2,0\nZ axis: 3,1\n", Output);
	}
}
