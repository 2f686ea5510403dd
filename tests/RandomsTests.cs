/*
 * Checks each draw method of Randoms against the private static array it draws from, read by
 * reflection. FromTable draws 2000 times and requires every value to lie in the table and every
 * entry to appear at least once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class RandomsTests {
	static void FromTable<T>(string table, Func<T> draw) {
		T[] values = (T[])typeof(Randoms).GetField(table, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		HashSet<T> seen = new HashSet<T>();
		for (int i = 0; i < 2000; i++) {
			T v = draw();
			Assert.Contains(v, values);
			seen.Add(v);
		}
		Assert.Equal(new HashSet<T>(values), seen);
	}

	[Fact]
	public void EachDrawComesFromItsTable() {
		FromTable<float>("WALKTIMEDISTANCE", Randoms.GetWALKTIMEDISTANCE);
		FromTable<int>("PLAYSTYLE", Randoms.GetRandomPlayStyle);
		FromTable<int>("HITSTYLE1", Randoms.GetRandomHitStyle01);
		FromTable<int>("HITCROUCH", Randoms.GetRandomHitCrouch);
		FromTable<int>("DEATHCROUCH", Randoms.GetRandomDeathCrouch);
		FromTable<int>("DEATHSTYLE1", Randoms.GetRandomDeathStyle1);
		FromTable<float>("SHAKING", Randoms.GetRandomShaking);
	}

	[Fact]
	public void ItemAndTimeDrawsExcludeMax() {
		HashSet<int> items = new HashSet<int>(), times = new HashSet<int>();
		// Both ranges exclude the upper bound: over 500 draws, (0, 3) gives 0, 1 and 2, and (5, 7)
		// gives 5 and 6.
		for (int i = 0; i < 500; i++) {
			items.Add(Randoms.GetRandomItem(0, 3));
			times.Add(Randoms.GetRandomTime(5, 7));
		}
		Assert.Equal(new HashSet<int> { 0, 1, 2 }, items);
		Assert.Equal(new HashSet<int> { 5, 6 }, times);
	}
}
