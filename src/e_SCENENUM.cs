/*
 * Seven scene identifiers, numbered 0 to 6 in declared order.
 */
using UnityEngine;

internal enum e_SCENENUM
{
	eSCENE_Intro,
	eSCENE_AGREE,
	eSCENE_MOREGAMES,
	eSCENE_MAIN,
	eSCENE_INGAME,
	eSCENE_GDPR,
	eSCENE_STAGESELECT,

}
