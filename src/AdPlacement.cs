using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One placement's networks ranked by priority (1 first), with how many times in a row each is shown
/// when use_showtimes is on, and how often the placement shows at all.
/// </summary>
public class AdPlacement {

	public string name;
	public int frequency;
	public bool use_showtimes;

	private class Ad {
		public string name;
		public int showtimes, priority;
	}

	private List<Ad> ads = new List<Ad>();
	private int current, shownInRow, calls;

	/// <summary>
	/// Adds the network, or updates it if the placement has it already.
	/// </summary>
	public void SetAd(string ad, int showtimes, int priority) {
		Ad entry = ads.Find(a => a.name == ad);
		if(entry == null) {
			entry = new Ad();
			entry.name = ad;
			ads.Add(entry);
		}
		entry.showtimes = showtimes;
		entry.priority = priority;
	}

	// The sort is stable: ties keep the order they were set in.
	public void SortAds() {
		ads = ads.OrderBy(a => a.priority).ToList();
	}

	/// <summary>
	/// The first-ranked network, or with use_showtimes each one showtimes times in a row in rank
	/// order, wrapping after the last. Empty when the placement has no network.
	/// </summary>
	public string GetAd() {
		if(ads.Count == 0) { return string.Empty; }
		if(!use_showtimes) { return ads[0].name; }

		if(shownInRow >= ads[current].showtimes) {
			current = (current + 1) % ads.Count;
			shownInRow = 0;
		}
		shownInRow++;
		return ads[current].name;
	}

	/// <summary>
	/// The network ranked after ad; empty when ad is the last or not in the placement.
	/// </summary>
	public string getNextAd(string ad) {
		int index = ads.FindIndex(a => a.name == ad);
		if(index < 0 || index == ads.Count - 1) { return string.Empty; }
		return ads[index + 1].name;
	}

	/// <summary>
	/// Counts its calls: true on every frequency-th one, and every time for a frequency of 0 or 1.
	/// </summary>
	public bool IsFrequencyToShow() {
		calls++;
		return frequency <= 1 || calls % frequency == 0;
	}
}
