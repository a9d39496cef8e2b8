// The daily challenge's calendar: DailySence (the themes' look) and OldDailySence (the classic look). See Scenes.cs.
// The day's puzzle itself is played in the level's scene (Game / Game2) by its DailyGame.
static partial class Scenes
{
	static void DailySence() => DailyCalendar();
	static void OldDailySence() => DailyCalendar();

	// The month's calendar and its star bonus (DailyControl makes them from its prefabs), the coin counter, the special
	// offer's button, the day's stars (hidden until earned) beside its "DAILY CHALLENGE - n/3" line, the month arrows
	// (the script lets them be tapped where there is a month to go to).
	static void DailyCalendar()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), CoinBar(), SpecialButton(), O("daytishi", Off(O("xing0")), Off(O("xing1")), Off(O("xing2"))),
			Locked(O("lastbtn")), Locked(O("nextbtn")), "DailyControl");
	}
}
