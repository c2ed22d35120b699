/*
 * Drives the letters scene through the shared Play host and checks the sound lines it prints,
 * PositionController's statics, sprite names and object positions. The constructor loads scene 1
 * and waits 0.2 seconds. Play's constructor has already reset the free-build flag, the share flag,
 * the ad counters and the ad call log, so each test starts on letter one of a free build with no
 * share. Because Printed clears the output it returns, each check sees only what was printed after
 * the previous read.
 */
using UnityEngine;
using Xunit;

public class LetterTests : Play {

	public LetterTests () {
		Run("load 1", "wait 0.2");
	}

	/// <summary>
	/// The animal name's height tells whether it is hidden (out-screen y) or showing (in-screen y).
	/// </summary>
	static float NameY () {
		return GameObject.Find("nameObject").transform.position.y;
	}

	[Fact]
	public void TheLettersSceneOpensOnLetterOneWithItsSound () {
		// This first read still holds everything printed since the scene loaded.
		Assert.Contains("sound letter_A", Printed());
		Assert.NotNull(GameObject.Find("midSprite_1"));
		Assert.True(PositionController.sceneLoaded);
		// The right arrow sits 0.75 units in from the right edge; with a quadWidth of 10 its x is
		// 4.25.
		Assert.Equal(androidBackButton.quadWidth / 2 - 0.75f, GameObject.Find("rightTouchSprite").transform.position.x, 3);
		Assert.Equal(InitializeFirstScene.animalNamePositionOutScreen.y, NameY(), 3);
	}

	[Fact]
	public void ATapMorphsTheLetterIntoItsAnimalAndBack () {
		// Two seconds let the forward morph finish: the name and animal sounds play, the label
		// reads "animal A" and the name slides in.
		Run("tap midSprite_1", "wait 2");
		string printed = Printed();
		Assert.Contains("sound name_A", printed);
		Assert.Contains("sound animal_A", printed);
		Assert.Equal("animal A", Get<TextMesh>("nameObject").text);
		Assert.Equal(InitializeFirstScene.animalNamePositionInScreen.y, NameY(), 3);
		Run("tap midSprite_1", "wait 1.5");
		// The letter's sound must come on the very next line after the reverse completes.
		Assert.Contains("reverse completed:)\nsound letter_A", Printed());
		Assert.Equal(InitializeFirstScene.animalNamePositionOutScreen.y, NameY(), 3);
	}

	[Fact]
	public void TapsAndMovesDuringAHalfDoneMorphAreIgnored () {
		// The second tap and the move land 0.5 seconds into the morph; neither a reverse nor a
		// load to scene 3 follows, and the index stays 1.
		Run("tap midSprite_1", "wait 0.5", "tap midSprite_1", "tap rightTouchSprite", "wait 3");
		string printed = Printed();
		Assert.DoesNotContain("reverseAnimation", printed);
		Assert.DoesNotContain("scene 3", printed);
		Assert.Equal(1, PositionController.sceneLetterIndex);
	}

	[Fact]
	public void TappingANeighbourMovesToThatLetterAndBack () {
		// After one second the slide is still running: the right sprite already shows C while the
		// index is still 1.
		Run("tap rightTouchSprite", "wait 1");
		Assert.Equal("C", SpriteOf("rightSprite"));
		Assert.Equal(1, PositionController.sceneLetterIndex);
		Run("wait 2");
		Assert.Equal(2, PositionController.sceneLetterIndex);
		// Letter 2 lives in loaded level 3.
		Assert.Equal(3, PositionController.loadedLevel);
		Assert.Null(GameObject.Find("midSprite_1"));
		Assert.Equal(0f, GameObject.Find("background_2").transform.position.x);
		Assert.Equal("A", SpriteOf("leftTouchSprite"));
		Assert.Equal("C", SpriteOf("rightTouchSprite"));
		Assert.Contains("sound letter_B", Printed());
		Run("tap leftTouchSprite", "wait 3");
		Assert.Equal(1, PositionController.sceneLetterIndex);
		Assert.NotNull(GameObject.Find("midSprite_1"));
		Assert.Null(GameObject.Find("midSprite_2"));
		// On the first letter there is nothing to the left, so the left arrow shows the blank
		// sprite.
		Assert.Equal("blank", SpriteOf("leftTouchSprite"));
		Assert.Equal("B", SpriteOf("rightTouchSprite"));
	}

	[Fact]
	public void NoMoveLeftOfTheFirstLetterOrRightOfTheLast () {
		// Discarding earlier output leaves only the left tap's effects to check.
		Printed();
		Run("tap leftTouchSprite", "wait 3");
		Assert.DoesNotContain("loaded", Printed());
		// Twenty-five moves of 3 seconds each walk from letter 1 to letter 26.
		for (int i = 1; i < 26; i++) Run("tap rightTouchSprite", "wait 3");
		Assert.Equal(26, PositionController.sceneLetterIndex);
		Assert.NotNull(GameObject.Find("midSprite_26"));
		Printed();
		Run("tap rightTouchSprite", "wait 3");
		Assert.DoesNotContain("loaded", Printed());
		Assert.Equal(26, PositionController.sceneLetterIndex);
	}

	[Fact]
	public void TheListSlidesInAndOutAndBlocksMovesAndMorphs () {
		Run("tap listButton", "wait 2");
		Assert.True(PositionController.listMode);
		Assert.Equal(ShowList.listPositionListMode, GameObject.Find("ScrollList").transform.position.x, 3);
		Printed();
		// With the list open, tapping the letter starts no morph and tapping the arrow loads
		// nothing.
		Run("tap midSprite_1", "tap rightTouchSprite", "wait 3");
		string printed = Printed();
		Assert.DoesNotContain("forwardAnimation", printed);
		Assert.DoesNotContain("loaded", printed);
		Run("tap listButton", "wait 2");
		Assert.False(PositionController.listMode);
		Assert.Equal(ShowList.listPositionNoListMode, GameObject.Find("ScrollList").transform.position.x, 3);
	}

	[Theory]
	[InlineData("leftTouchSprite")]
	[InlineData("midSprite_1")]
	public void TapsCountTowardsTheAdsInTheFreeBuild (string tapped) {
		// Tap 1 requests and shows a banner and requests an interstitial, and tap 2 adds nothing.
		// Tap 3 requests another interstitial, taps 4 to 6 add nothing, and tap 7 shows it and
		// resets forAdCount to 0.
		Run("tap " + tapped);
		Assert.Equal(new[] { "banner requested", "banner shown", "interstitial requested" }, GoogleMobileAdsScript.calls);
		Run("tap " + tapped);
		Assert.Equal(3, GoogleMobileAdsScript.calls.Count);
		Run("tap " + tapped);
		Assert.Equal("interstitial requested", GoogleMobileAdsScript.calls[3]);
		Run("tap " + tapped, "tap " + tapped, "tap " + tapped);
		Assert.Equal(4, GoogleMobileAdsScript.calls.Count);
		Run("tap " + tapped);
		Assert.Equal("interstitial shown", GoogleMobileAdsScript.calls[4]);
		Assert.Equal(0, InitializeFirstScene.forAdCount);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void NoAdsInThePaidBuildOrAfterAShare (bool free, bool posted) {
		// Both the paid build and a free build after a share make no ad calls at all.
		androidBackButton.freeVersion = free;
		androidBackButton.postedOnFb = posted;
		Run("tap leftTouchSprite", "tap midSprite_1");
		Assert.Empty(GoogleMobileAdsScript.calls);
	}
}
