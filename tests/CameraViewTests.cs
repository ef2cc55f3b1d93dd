using UnityEngine;
using Xunit;

namespace Tests
{
	public class CameraViewTests
	{
		/// <summary>A new start flying the first free flight.</summary>
		public static Session FreeFlight()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap FreeFlights.OnClick", "tap 0125/Play.OnClick", "wait 8");
			return s;
		}

		[Fact]
		public void ViewButtonCyclesHoldReturnsTabAndFireView()
		{
			Session s = FreeFlight();
			Assert.Contains("camera: view 1", s.Run("press BtnView", "release BtnView", "show"));
			Assert.Contains("camera: view 2", s.Run("press BtnView", "release BtnView", "show"));
			Assert.Contains("camera: view 0", s.Run("press BtnView", "release BtnView", "show"));
			s.Run("press BtnView", "release BtnView");
			Assert.Contains("camera: view 0", s.Run("press BtnView", "wait 0.5", "release BtnView", "show"));
			Assert.Matches("camera: view 1 at [-0-9,]+, cockpit look yaw 0 pitch 8", s.Run("key Tab", "wait 1", "show"));	// a little down
			// A drag to the left turns the look to the left
			Assert.Matches("camera: view 1 at [-0-9,]+, cockpit look yaw -49 pitch 8", s.Run("pointer 512 384", "key Mouse0 down", "pointer 312 384", "wait 1", "key Mouse0 up", "wait 1", "show"));

			// The fire view: held, the gun camera's view 3 and the gun; released, back to the cockpit
			Assert.Contains("camera: view 3", s.Run("press FireView", "wait 0.5", "show"));
			Assert.True(Level.ActiveLevel.ActiveAircraft.MachineGun.IsFiring);
			Assert.Equal("GunCamera", Level.ActiveLevel.MainCamera.transform.parent.name);
			Assert.Contains("camera: view 1", s.Run("release FireView", "show"));
		}
	}
}
