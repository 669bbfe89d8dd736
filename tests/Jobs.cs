using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, then the rules they rest on; each drives the scenes as example/ builds
/// them, with its commands. The game keeps static state, so the tests of this one class run one at a time.
/// </summary>
public class Jobs {
	readonly StringWriter output = new StringWriter ();

	public Jobs () {
		System.Console.SetOut (output);
		PlayerPrefs.stored.Clear ();
		Drop_Point.chk = Box.box_fail = false;
		Program.Start ();
	}

	static void Run (params string[] lines) {
		foreach (var line in lines) {
			Program.Command (line);
		}
	}

	static void Level (int level, params string[] inStore) {
		Run ("click Play");
		Run (inStore);
		Run ("click Select", "click Level" + level, "click OK", "wait 1");
	}

	static bool On (string name) {
		return Program.Find (name).activeInHierarchy;
	}

	static string Shown (string name) {
		return Program.Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void CountdownShowsTheMinutesAndSecondsLeft () {
		Level (1);
		Assert.Equal ("01:29", Shown ("TimeDisplay"));
		foreach (var (seconds, shown) in new[] { ("29", "01:00"), ("1", "00:59"), ("50", "00:09"), ("9", "00:00") }) {
			Run ("wait " + seconds);
			Assert.Equal (shown, Shown ("TimeDisplay"));
		}
		Run ("click Next");
		Assert.Equal ("02:00", Shown ("TimeDisplay"));
	}
}
