using Xunit;

public class PlacementTests {

	[Fact]
	public void PlacementRanksRotatesAndCountsFrequency() {
		// Ranked by priority, 1 first; ties keep the order they were set in; a second SetAd updates.
		AdPlacement placement = new AdPlacement();
		placement.SetAd("admob", 2, 2);
		placement.SetAd("heyzap", 1, 1);
		placement.SetAd("chartboost", 1, 2);
		placement.SetAd("heyzap", 1, 3);
		placement.SortAds();
		Assert.Equal("admob", placement.GetAd());
		Assert.Equal("chartboost", placement.getNextAd("admob"));
		Assert.Equal("heyzap", placement.getNextAd("chartboost"));
		Assert.Equal("", placement.getNextAd("heyzap"));
		Assert.Equal("", placement.getNextAd("vungle"));

		// With use_showtimes each network shows showtimes times in a row, wrapping after the last.
		placement.use_showtimes = true;
		Assert.Equal(new[] { "admob", "admob", "chartboost", "heyzap", "admob", "admob" },
			new[] { placement.GetAd(), placement.GetAd(), placement.GetAd(), placement.GetAd(), placement.GetAd(), placement.GetAd() });
		Assert.Equal("", new AdPlacement().GetAd());

		// Every frequency-th call shows; 0 and 1 show every time.
		placement.frequency = 3;
		Assert.Equal(new[] { false, false, true, false }, new[] { placement.IsFrequencyToShow(), placement.IsFrequencyToShow(), placement.IsFrequencyToShow(), placement.IsFrequencyToShow() });
		placement.frequency = 0;
		Assert.True(placement.IsFrequencyToShow() && placement.IsFrequencyToShow());
		placement.frequency = 1;
		Assert.True(placement.IsFrequencyToShow() && placement.IsFrequencyToShow());
	}
}
