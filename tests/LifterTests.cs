/*
 * Tests the lifter selection scene. The panel pages with the left and right buttons, and selecting
 * saves the lifter and moves on. Unlock-all does nothing until the purchase is marked paid through
 * the in-app purchase helper.
 */
using PELDERIXAndroidInApp;
using UnityEngine;
using Xunit;

public class LifterSelectionTests : SceneTest
{
	[Fact]
	public void S1_Browsing()
	{
		// Two right presses plus 0.6 s leave the panel at x = 11, to three decimals. By then its
		// TweenPosition component has been removed.
		Run("load 2", "LifterSelection RightBtnPressed", "LifterSelection RightBtnPressed", "wait 0.6");
		Assert.Equal(11, Obj("LifterPanel").transform.position.x, 3);
		Assert.Null(Get<TweenPosition>("LifterPanel"));
		Assert.True(Obj("LeftBtn").activeSelf);
		// A third right press hides RightBtn, so that page is the last one.
		Run("LifterSelection RightBtnPressed", "wait 0.6");
		Assert.False(Obj("RightBtn").activeSelf);
		Run("LifterSelection LeftButtonPressed", "wait 0.6", "LifterSelection LeftButtonPressed", "wait 0.6");
		Assert.Equal(0, Obj("LifterPanel").transform.position.x, 3);
		Assert.True(Obj("RightBtn").activeSelf);
		Assert.False(Obj("LeftBtn").activeSelf);
	}

	[Fact]
	public void S2_Select()
	{
		// One step right from the first page selects lifter 2 and loads scene 3.
		Run("load 2", "LifterSelection RightBtnPressed", "wait 0.6", "LifterSelection SelectBtnPressed");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLifter"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void S3_UnlockAll()
	{
		Run("load 2", "LifterSelection UnlockAllBtnPressed");
		Assert.Equal(0, PlayerPrefs.GetInt("Lifter3Unlock"));
		Assert.True(Obj("UnlockAllBtn").activeSelf);
		// Before this the unlock press left Lifter3Unlock at 0 and the button visible.
		AndroidInAppPurchases.MarkPaid("com.gv.offroad.tourist.busdriver.unlockall");
		Run("LifterSelection UnlockAllBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("Lifter3Unlock"));
		Assert.False(Obj("Lock").activeSelf);
		Assert.False(Obj("UnlockAllBtn").activeSelf);
	}
}
