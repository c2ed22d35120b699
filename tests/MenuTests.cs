/*
 * Drives the menu scene (scene 0): the play button's press, release and delayed load, and two
 * gates that open a link only when the sum of two shown digits is typed. It also covers the
 * wrong-answer popup with its retry and close, and the success popup. Each test loads scene 0
 * after Play's reset.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	public MenuTests () {
		Run("load 0");
	}

	/// <summary>
	/// Adds the numbers on the digit4 and digit7 labels and returns the sum as text, which passes
	/// either gate.
	/// </summary>
	static string Answer () {
		return (int.Parse(Get<GUIText>("digit4").text) + int.Parse(Get<GUIText>("digit7").text)).ToString();
	}

	[Fact]
	public void PlayLetsTheLettersSceneInAfterTheFade () {
		Run("down playButton");
		Assert.Equal("playHover", SpriteOf("playButton"));
		// One second after release the play animation is frozen (speed 0) and the loading image is
		// fully opaque, but the scene is not yet loaded.
		Run("up playButton", "wait 1");
		Assert.Equal(0f, Get<Animator>("PlayAnimation").speed);
		Assert.Equal(1f, Get<Renderer>("Loading").alpha, 3);
		// The ready load starts one wait for the fade, not one a frame.
		Assert.Single((IList)typeof(Engine).GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Assert.DoesNotContain("scene 1 loaded", Printed());
		Run("wait 2");
		Assert.Contains("scene 1 loaded", Printed());
		Assert.NotNull(GameObject.Find("leftTouchSprite"));
	}

	[Theory]
	[InlineData("fbButton")]
	[InlineData("successButton")]
	public void PlayIsIgnoredWhileAPopupIsOpen (string popup) {
		// With either popup open, even four seconds after tapping play the button keeps its plain
		// look and nothing loads.
		Run("tap " + popup, "tap playButton", "wait 4");
		Assert.Equal("play", SpriteOf("playButton"));
		Assert.DoesNotContain("scene 1 loaded", Printed());
	}

	[Fact]
	public void ButtonsShowTheSelectedLookOnlyWhileHeldAndNoPopupIsOpen () {
		Run("down rateButton");
		Assert.Equal("rateSelected", SpriteOf("rateButton"));
		Run("up rateButton");
		Assert.Equal("rate", SpriteOf("rateButton"));
		// The gate opened by the rate release is still up, so pressing fb shows no selected look
		// until closeButton shuts the gate.
		Run("down fbButton");
		Assert.Equal("fb", SpriteOf("fbButton"));
		Run("up fbButton", "tap closeButton", "down fbButton");
		Assert.Equal("fbSelected", SpriteOf("fbButton"));
		Run("up fbButton");
		Assert.Equal("fb", SpriteOf("fbButton"));
	}

	[Fact]
	public void ARightAnswerToTheGateSharesTheGameAndStopsTheAds () {
		Run("tap fbButton");
		Assert.True(Get<Renderer>("popup").enabled);
		// The share link is printed, postedOnFb is set (the letters tests show this stops the
		// ads), and the gate hides.
		Run("type " + Answer(), "tap okButton");
		Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=", Printed());
		Assert.True(androidBackButton.postedOnFb);
		Assert.False(Get<Renderer>("popup").enabled);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("")]
	public void AWrongOrEmptyAnswerShowsTheWrongPopupWhoseRetryAsksAgain (string answer) {
		Run("tap fbButton", "type " + answer, "tap okButton");
		FBMenu menu = Get<FBMenu>("fbButton");
		Assert.True(menu.WrongPopUpMain.activeSelf);
		Assert.False(Get<Renderer>("popup").enabled);
		Assert.DoesNotContain("open ", Printed());
		// Retry hides the wrong popup and shows the gate again, where the right sum still works.
		Run("tap retryButton");
		Assert.False(menu.WrongPopUpMain.activeSelf);
		Assert.True(Get<Renderer>("popup").enabled);
		Run("type " + Answer(), "tap okButton");
		Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=", Printed());
	}

	[Fact]
	public void ClosingTheGateOrTheWrongPopupReturnsToTheMenu () {
		FBMenu menu = Get<FBMenu>("fbButton");
		// Closing the gate clears the typed text.
		Run("tap fbButton", "type 5", "tap closeButton");
		Assert.Equal("", menu.stringToEdit);
		Assert.False(Get<Renderer>("popup").enabled);
		// After the wrong popup closes, play reacts to a press again.
		Run("tap fbButton", "type 1", "tap okButton", "tap wrongCloseButton", "down playButton");
		Assert.False(menu.WrongPopUpMain.activeSelf);
		Assert.Equal("playHover", SpriteOf("playButton"));
		Run("tap fbButton");
		Assert.True(Get<Renderer>("popup").enabled);
	}

	[Fact]
	public void ARightAnswerToTheRateGateOpensTheRatingPage () {
		Run("tap rateButton");
		Run("type " + Answer(), "tap okButton");
		string printed = Printed();
		// The rate gate opens the store page for this bundle and neither shares nor sets
		// postedOnFb.
		Assert.Contains("open market://details?id=" + Application.bundleIdentifier, printed);
		Assert.DoesNotContain("facebook", printed);
		Assert.False(androidBackButton.postedOnFb);
	}

	[Fact]
	public void TheSuccessPopupOpensOnATapWithFontsSizedToTheScreen () {
		SuccessFbPost success = Get<SuccessFbPost>("successButton");
		Assert.False(success.successPopUp.gameObject.activeSelf);
		Run("tap successButton");
		Assert.True(success.successPopUp.gameObject.activeSelf);
		Assert.True(success.yesButton.enabled);
		Assert.True(success.text2.enabled);
		// The font scales with screen height using integer division: 22 at 480 pixels, 33 at 720.
		Assert.Equal(22 * Screen.height / 480, success.text1.fontSize);
	}
}
