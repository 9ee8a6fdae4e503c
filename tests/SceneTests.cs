using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests {

	[Fact]
	public void PlanesFlyThePathAndRemoveThemselves() {
		Game.Reset();
		AirPlaneManager manager = Example.Planes();
		manager.SpawnPlanes();
		// Sorting the x positions makes the check independent of spawn order.
		float[] sides = Game.All<AirPlaneBehaviour>().Where(p => p.gameObject.activeSelf)
			.Select(p => p.transform.position.x).OrderBy(x => x).ToArray();
		Assert.Equal(new float[] { -5, 0, 5 }, sides);

		manager.SpawnPlane();
		AirPlaneBehaviour plane = Game.All<AirPlaneBehaviour>().Last();
		List<Vector3> path = manager.path.Cast<Vector3>().ToList();
		Assert.Equal(manager.totalNodes, path.Count);
		float nearestToEnd = float.MaxValue;
		// 1500 frames of 0.02 s allow up to 30 simulated seconds, and the loop ends as soon as the
		// plane compares equal to null.
		for(int frame = 0; frame < 1500 && plane != null; frame++) {
			Engine.Frame(0.02f);
			nearestToEnd = System.Math.Min(nearestToEnd, Vector3.Distance(plane.transform.position, path.Last()));
		}
		Assert.True(plane == null);
		// Coming within 2 units of the last node shows the plane reached the path's end before it
		// went away.
		Assert.True(nearestToEnd < 2);
	}

	[Fact]
	public void RotorTurnsAboutTheChosenAxesOnly() {
		Game.Reset();
		GameObject rotor = new GameObject("Rotor");
		// The component is added while the object is inactive, so rotateAroundY is already set
		// when it is activated.
		rotor.SetActive(false);
		rotor.AddComponent<RotateRottotor>().rotateAroundY = true;
		rotor.SetActive(true);
		Engine.Frame(0.02f);
		// rotationSpeed degrees a second: 3 degrees in a frame of 0.02 s.
		Vector3 up = rotor.transform.rotation * Vector3.up;
		Assert.True(Vector3.Distance(up, Vector3.up) < 1e-4f);
		// Forward turned 3 degrees about Y has x = sin 3°, about 0.0523, checked to 4 places.
		Assert.Equal(System.Math.Sin(3 * System.Math.PI / 180), rotor.transform.forward.x, 4);
	}

	[Fact]
	public void RateDialogLeadsToTheStoreOrTheMailForm() {
		Game.Reset();
		RateUs rateUs = Example.RateDialog();
		Assert.False(rateUs.gameObject.activeSelf);
		rateUs.Show();
		rateUs.StarFivePressed();
		DialogManager.Instance.Select(true);
		Assert.Contains("Application: OpenURL http://play.google.com/store/apps/details?id=com.example.game", Game.Log);
		Assert.True(RateUs.IsRated());
		Assert.False(rateUs.gameObject.activeSelf);
		// Once rated, a later request leaves the dialog hidden.
		RateUs.ShowRateDialog();
		Assert.False(rateUs.gameObject.activeSelf);

		// On iOS, Yes opens the iTunes page.
		Game.Reset();
		Application.platform = RuntimePlatform.IPhonePlayer;
		rateUs = Example.RateDialog();
		rateUs.iTunesAppID = "123";
		rateUs.Show();
		rateUs.StarFourPressed();
		DialogManager.Instance.Select(true);
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("Application: OpenURL itms-apps://itunes.apple.com/", Game.Log);

		// A show asked for before the dialog exists opens it when it is created.
		Game.Reset();
		RateUs.ShowRateDialog();
		rateUs = Example.RateDialog();
		Assert.True(rateUs.gameObject.activeSelf);
		rateUs.StarTwoPressed();
		Assert.True(rateUs.transform.FindChild("MailBG").gameObject.activeSelf);
		rateUs.transform.FindChild("MailBG").FindChild("TextBox").GetComponent<UILabel>().text = "Great game & more";
		rateUs.Name = "Ann Lee";
		rateUs.Submit();
		Assert.True(RateUs.IsRated());
		Assert.False(rateUs.gameObject.activeSelf);
		// Polls up to 500 × 10 ms for the listener to record the mail request.
		for(int wait = 0; wait < 500 && Game.requests.Count == 0; wait++) {
			System.Threading.Thread.Sleep(10);
		}
		// The expected query has spaces encoded as + and & as %26, and Assert.Single also requires
		// exactly one request.
		Assert.EndsWith("/php/send-mail-review.php?Email=feedback@reviews.example&Name=Ann+Lee&Subject=2+Stars&Message=Great+game+%26+more",
			Assert.Single(Game.requests));
	}
}
