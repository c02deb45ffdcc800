// Starts the game as the engine would and reads standard input to its end, a command a line
// (see README.md); after the start and after each command it prints what the screen shows.
using System;

public static class Program {
	public static void Main() {
		Scene scene = new Scene();
		scene.start();
		Console.Write(scene.show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string problem = scene.run(line);
			if (problem != null) {
				Console.WriteLine(problem);
			}
			Console.Write(scene.show());
		}
	}
}
