/*
 * Checks the puzzle scenes, 28 for the free build and 29 for the paid one: six distinct letter
 * cards whose quad materials match, judging of taps against the spoken letter, the two-column
 * layout, and removal of the ads on leaving. No scene loads in a constructor, so a test can set
 * freeVersion before its own load.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Play {

	static string[] Shown () {
		return Enumerable.Range(0, 6).Select(i => SpriteOf("Sprite" + i)).ToArray();
	}

	[Fact]
	public void ARoundAsksForOneOfSixLettersAndJudgesTheTappedQuad () {
		Run("load 28");
		string[] shown = Shown();
		Assert.Equal(6, shown.Distinct().Count());
		Assert.Equal(shown.Select(letter => "card " + letter), Enumerable.Range(0, 6).Select(i => Get<Renderer>("Quad" + i).material.name));
		// A tap just after loading is not judged at all.
		Run("tap Quad0", "wait 2.1");
		string printed = Printed();
		Assert.DoesNotContain("correct", printed);
		Assert.DoesNotContain("wrong", printed);
		// The asked letter is the single character after the last "sound letter_". If shown starts
		// with B and the asked letter is B, right is 0 and the wrong tap goes to Quad1.
		int start = printed.LastIndexOf("sound letter_") + "sound letter_".Length;
		int right = Array.IndexOf(shown, printed.Substring(start, 1));
		Run("tap Quad" + (right + 1) % 6, "wait 2.6");
		printed = Printed();
		Assert.Contains("wrong\nsound wrong_", printed);
		Assert.Contains("sound wrongVoice_", printed);
		Assert.DoesNotContain("question", printed);
		// A wrong tap keeps the same six cards and asks no new question.
		Assert.Equal(shown, Shown());
		Run("tap Quad" + right, "wait 2.6");
		printed = Printed();
		Assert.Contains("correct\nsound correct_", printed);
		Assert.Contains("sound correctVoice_", printed);
		Assert.Contains("sound question", printed);
	}

	[Fact]
	public void QuadsFillTwoColumnsOfHalfTheScreen () {
		Run("load 28");
		for (int i = 0; i < 6; i++) {
			Transform quad = GameObject.Find("Quad" + i).transform;
			Assert.Equal(androidBackButton.quadWidth / 2, quad.localScale.x, 3);
			// Even quads sit at minus a quarter of quadWidth and odd ones at plus a quarter; with
			// a quadWidth of 8 each is 4 wide at x = -2 or 2.
			Assert.Equal((i % 2 == 0 ? -1 : 1) * androidBackButton.quadWidth / 4, quad.position.x, 3);
		}
	}

	[Theory]
	[InlineData(true, 28)]
	[InlineData(false, 29)]
	public void ThePuzzleShowsTheFreeOrThePaidContainer (bool free, int scene) {
		androidBackButton.freeVersion = free;
		Run("load " + scene);
		Assert.Equal(free, GameObject.Find("freeContainer") != null);
		Assert.Equal(!free, GameObject.Find("paidContainer") != null);
	}

	[Fact]
	public void LeavingThePuzzleDestroysItsAds () {
		// Loading scene 0 destroys the banner and the interstitial after the three setup calls.
		Run("load 28", "wait 2.1", "tap Quad0", "load 0");
		Assert.Equal(new[] { "banner requested", "banner shown", "interstitial requested", "banner destroyed", "interstitial destroyed" }, GoogleMobileAdsScript.calls);
	}
}
