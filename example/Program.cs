/*
 * Builds a scene of two machines with a pump between them, a score readout, a tank readout, a
 * dialog and a camera-carrying player, then reads one move per input line. Each move either edits
 * the scene directly or runs frames through Player.Frame. After every recognised move, the
 * machines, pump, texts and dialog are printed. Objects are looked up by the name given in the
 * move, so an unknown name or a missing word makes that move throw.
 */
#:project ../src/Assembly-CSharp.csproj
// Does the Unity player's part: lays out the objects a scene would hold, then runs the frames and delivers the mouse.
using UnityEngine;
using UnityEngine.UI;

GameObject Make(string name, float x, Component? parent = null, bool collider = false) {
	var g = new GameObject(name);
	g.transform.position = new Vector3(x, 0);
	g.transform.parent = parent?.transform;
	if (collider) g.AddComponent<Collider>();
	return g;
}
Machine MakeMachine(string name, float x) {
	var m = Make(name, x, null, true).AddComponent<Machine>();
	m.Gauge = Make("Gauge", x, m);
	m.Full = Make("Full", x, m);
	m.WorkingBttn = Make("WorkingBttn", x, m);
	// The restart button sits 2 units right of its machine and has its own collider, so a look at
	// it aims the centre ray past the machine's box.
	m.RestartBttn = Make("RestartBttn", x + 2, m, true);
	return m;
}
// Names only the parts whose own active flag is set, space-separated.
string Shown(params GameObject[] parts) => string.Join(" ", parts.Where(g => g.activeSelf).Select(g => g.name));

var machines = new[] { MakeMachine("Mine", 0), MakeMachine("Depot", 10) };
var pump = Make("Pump", 5, null, true).AddComponent<Pump>();
pump.What = "Dynamite";
pump.From = machines[0].gameObject;
pump.To = machines[1].gameObject;
pump.On = Make("On", 5, pump);
pump.Off = Make("Off", 5, pump);
var score = machines[1].gameObject.AddComponent<Score>();
score.Text = Make("ScoreText", -5);
var scoreText = score.Text.AddComponent<Text>();
var tankInfo = Make("TankInfo", -5).AddComponent<Text>();
var dialog = Make("Dialog", -5).AddComponent<scri>();
dialog.foo = dialog.gameObject;
var player = Make("Player", -5);
player.AddComponent<restartscript>();
// Camera.main is set by hand so that scripts asking for it find the player's camera.
Camera.main = player.AddComponent<Camera>();

string? line;
while ((line = Console.ReadLine()) != null) {
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.FirstOrDefault()) {
		// For example, "put Mine Dynamite 3" sets Mine's Dynamite amount to 3.
		case "put": GameObject.Find(w[1]).GetComponent<Machine>().Materials[w[2]] = float.Parse(w[3]); break;
		case "stop": GameObject.Find(w[1]).GetComponent<Machine>().IsWorking = false; break;
		// Runs 0.1-second frames, so "wait 1.5" gives 15 frames; Math.Round rounds halves to even,
		// so "wait 0.25" gives 2.
		case "wait": for (var i = Math.Round(float.Parse(w[1]) * 10); i > 0; i--) Player.Frame(0.1f); break;
		// Stands 3 units in front of the object on z, so the straight-ahead ray hits it.
		case "look": player.transform.position = GameObject.Find(w[1]).transform.position + new Vector3(0, 0, -3); break;
		case "click": Player.Frame(0.1f, int.Parse(w[1])); break;
		case "ok": dialog.Okay(); break;
		default: Console.WriteLine("moves: put, stop, wait, look, click, ok"); continue;
	}
	// A zero-length frame lets scripts react to the move and starts any new ones without time
	// passing.
	Player.Frame(0);
	foreach (var m in machines)
		Console.WriteLine($"{m.gameObject.name}:{string.Concat(m.Materials.Select(i => $" {i.Key} {i.Value:0.##}"))} gauge {m.Gauge.transform.localScale.y:0.###} {Shown(m.Full, m.WorkingBttn, m.RestartBttn)}");
	Console.WriteLine($"Pump: {Shown(pump.On, pump.Off)}\nScore: {scoreText.text}\nTankInfo: {tankInfo.text?.Trim().Replace("\n", "; ")}");
	// Find skips inactive objects, so "closed" covers a hidden dialog as well as a removed one.
	Console.WriteLine($"Dialog: {(GameObject.Find("Dialog") != null ? "shown" : "closed")}");
}
