using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class CameraTests
{
	[Fact]
	public void TheChaseCameraCyclesItsViewsAndAGravityZoneLeavesTheLandingAlone()
	{
		var g = LevelTests.Play(1);
		var parts = g.Do("send GameManager Disabel_Missions\nsend FollowCamera SetActive true\nwait 0.1\nsend FollowCamera CameraSwitch\nwait 0.1\nsend FollowCamera CameraSwitch\nwait 0.1\nsend FollowCamera CameraSwitch\nwait 0.1").Split("CameraSwitch");
		Assert.Contains("camviewVal:1", parts[0]);
		Assert.Contains("camviewVal:2", parts[1]);
		Assert.DoesNotContain("camviewVal:1", parts[1]);
		Assert.DoesNotContain("camviewVal", parts[2]);
		Assert.Contains("camviewVal:1", parts[3]);
		var log = g.Do("hit Car1 Level1/Box1\nhit Car1 Level1/Box2\nenter Car1 Level1/GravityZone\nshow LevelComplete_UI\nenter Car1 Level1/Grass\nshow LevelComplete_UI");
		Assert.Contains("GameUI/LevelComplete_UI inactive", log);
		Assert.Contains("GameUI/LevelComplete_UI active", log);
	}

	[Fact]
	public void ASwitchFromAJumpViewGoesBackToTheFirst()
	{
		var g = LevelTests.Play(1);
		var parts = g.Do("send FollowCamera SetActive true\nset FollowCamera CameraFollow camviewvalue 11\nwait 0.1\nsend FollowCamera CameraSwitch\nwait 0.1").Split("CameraSwitch");
		Assert.Contains("camviewVal:11", parts[0]);
		Assert.DoesNotContain("camviewVal:12", parts[1]);
		Assert.Contains("camviewVal:1\n", parts[1]);
	}

	[Fact]
	public void TheCraneCameraFollowsTheCarWheelsRestOnTheGroundAndStarsSpin()
	{
		var g = LevelTests.Play(2);
		var log = g.Do("set Car1 Transform position 0,0.7,50\nwait 3\nshow MainCamera\nshow Car1/WheelFL\nset Car1 Transform position 0,5,50\nwait 0.1\nshow Car1/WheelFL\nshow Level2/Star1");
		Assert.Contains("MainCamera active\n  at (0.00, 5.70, 40.00)", log);
		Assert.Contains("WheelFL active\n  at (-1.00, 0.50, 51.50)", log);
		Assert.Contains("WheelFL active\n  at (-1.00, 4.70, 51.50)", log);
		float z = Z(log), later = Z(g.Do("wait 1\nshow Level2/Star1"));
		Assert.Equal(60f, (z - later + 360f) % 360f, 1);
	}

	static float Z(string log) => float.Parse(Regex.Match(log, @"Star1 active\n  at [^\n]* turned \([^,]+, [^,]+, ([\d.]+)\)").Groups[1].Value, CultureInfo.InvariantCulture);
}
