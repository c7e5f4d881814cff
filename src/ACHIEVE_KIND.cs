/// <summary>
/// Members take implicit values from 0 in declaration order, so inserting or reordering entries
/// renumbers every later achievement; append new kinds at the end if the numbers are stored or sent
/// anywhere.
/// </summary>
internal enum ACHIEVE_KIND 
{
	achievement_Clear_1_stage,		// 스테이지 1번 클리어
	achievement_First_Multiplayer_Win,	//	대전 방법 설명 창에서 설명 본후 첫 승리 달성하면 보상
	achievement_Get_50_stars,		//	50 개의 별 획득
	achievement_Get_100_stars,		//	100 개의 별 획득
	achievement_Get_500_stars,		//	500 개의 별 획득
	achievement_Win_multiplayer_50_times,		//	대전에서 50 번 승리
	achievement_Win_multiplayer_100_times,		//	대전에서 100 번 승리 
	achievement_Use_hint_items,		//	힌트 아이템 사용
	/// <summary>
	/// The 2x2x2 to 8x8x8 entries are contiguous, so a cube size of n maps to value 6 + n (2 gives
	/// 8, 8 gives 14).
	/// </summary>
	achievement_2x2x2_Clear,		//	2x2x2 를 로봇이 아닌 본인이 시간안에 풀면reward_2x2x2_clear
	achievement_3x3x3_Clear,		//	3x3x3 를 로봇이 아닌 본인이 시간안에 풀면reward_3x3x3_clear
	achievement_4x4x4_Clear,		//	4x4x4 를 로봇이 아닌 본인이 시간안에 풀면reward_4x4x4_clear
	achievement_5x5x5_Clear,		//	5x5x5 를 로봇이 아닌 본인이 시간안에 풀면reward_5x5x5_clear
	achievement_6x6x6_Clear,		//	6x6x6 를 로봇이 아닌 본인이 시간안에 풀면reward_6x6x6_clear
	achievement_7x7x7_Clear,		// 7x7x7 를 로봇이 아닌 본인이 시간안에 풀면	reward_7x7x7_clear
	achievement_8x8x8_Clear,		//	8x8x8 를 로봇이 아닌 본인이 시간안에 풀면reward_8x8x8_clear
}
