// The gameplay scene: the car swap by power and the cars' random look.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	[Fact]
	public void MorePowerDropsInTheNextCarAndSinksTheOld()
	{
		Game.Launch("GamePlay");
		Transform car1 = Game.Get<Transform>("Car1");
		Transform car2 = Game.Get<Transform>("Car2");
		Transform camera = Camera.main.transform;
		Assert.Contains("car Car1", Game.Do("show"));
		Assert.False(car2.gameObject.activeSelf);

		// Power 3 means car 2: it starts 35 above its place while the camera shakes.
		Game.Do("power 3");
		Assert.True(car2.gameObject.activeSelf);
		Assert.InRange(car2.localPosition.y, 30f, 35f);
		Game.Do("wait 0.1");
		Assert.NotEqual(new Vector3(0, 8, -12).ToString(), camera.position.ToString());
		Assert.True(car1.gameObject.activeSelf);

		string screen = Game.Do("wait 0.4", "show");
		Assert.Equal(0f, car2.localPosition.y);
		Assert.False(car1.gameObject.activeSelf);
		Assert.Equal(0f, car1.localPosition.y);
		Assert.Equal(new Vector3(0, 8, -12).ToString(), camera.position.ToString());
		Assert.Contains("object Effect(Clone)", screen);
		Assert.DoesNotContain("Effect", Game.Do("wait 0.3", "show"));

		// Back to car 2 before car 3 has landed: car 2 stays on and in place, car 3 goes.
		Game.Do("power 4", "wait 0.1", "power 3", "wait 0.5");
		Assert.True(car2.gameObject.activeSelf);
		Assert.Equal(0f, car2.localPosition.y);
		Assert.False(Game.Get<Transform>("Car3").gameObject.activeSelf);
	}

	[Fact]
	public void WhilePausedTheCarSwapsWithoutTheDropIn()
	{
		Game.Launch("GamePlay");
		Monitor.isPaused = 1;
		Game.Do("power 4");
		Transform car3 = Game.Get<Transform>("Car3");
		Assert.True(car3.gameObject.activeSelf);
		Assert.False(Game.Get<Transform>("Car1").gameObject.activeSelf);
		Assert.Equal(0f, car3.localPosition.y);
		Assert.Null(car3.GetComponent<iTween>());
		Assert.DoesNotContain("Effect", Game.Do("wait 0.5", "show"));
		// Powers 1 and 2 keep the car.
		Game.Do("power 2");
		Assert.Same(car3, WeaponManager.currentCar);
	}

	[Fact]
	public void ACarWearsARandomPaintAndTyreFromItsOwnSets()
	{
		UnityEngine.Random.InitState(7);
		Game.Launch("GamePlay");
		Links links = Game.Get<Links>("Car1");
		string screen = Game.Do("wait 0.05", "show");
		Assert.Contains(string.Format("car Car1 paint paint{0} tyre tyre{1}", links.targetTexture, links.targetTyre), screen);

		// Every paint and tyre can be drawn, the last ones too, and nothing outside 1 to 8.
		HashSet<int> paints = new HashSet<int>();
		HashSet<int> tyres = new HashSet<int>();
		for (int i = 0; i < 300; i++)
		{
			links.Start();
			paints.Add(links.targetTexture);
			tyres.Add(links.targetTyre);
		}
		Assert.Equal(Enumerable.Range(1, 8), paints.OrderBy(n => n));
		Assert.Equal(Enumerable.Range(1, 8), tyres.OrderBy(n => n));
	}
}
