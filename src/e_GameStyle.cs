/// <summary>
/// Ten styles numbered 0 to 9: stage, eight simulations, then multiplayer.
/// </summary>
internal enum e_GameStyle
{
	eGameStyle_Stage,
	eGameStyle_Simul_1,
	eGameStyle_Simul_2,
	eGameStyle_Simul_3,
	eGameStyle_Simul_4,
	eGameStyle_Simul_5,
	eGameStyle_Simul_6,
	eGameStyle_Simul_7,
	eGameStyle_Simul_8,
	eGameStyle_Multi,
}
