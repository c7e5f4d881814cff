/*
 * Assigns integer message codes in three ranges starting at 101, 300 and 500; each member without
 * an explicit value takes the previous value plus one, so adding or reordering a member shifts
 * every later code in its range.
 */
using System.Xml.Serialization;

using UnityEngine;

enum MSG_KIND
{
    //////////////////////////////////////////////////////////////////////
    MSG_FACEBOOK_LINK = 101,
    /// <summary>
    /// Counting from 101, this range ends at 127 with MSG_MULTIAISTART.
    /// </summary>
    MSG_YOUTUBE_LINK,
    MSG_MOREGAME,
    MSG_GOOGLELOGIN,
    MSG_NATIONINFO,
    MSG_REVIEW,
    MSG_ACHIEVEMENT_VIEW,
    MSG_LEADERBOARD_VIEW,
    MSG_MULTIGAME,
    MSG_PING,
    MSG_HELP_LINK,
    MSG_SHARE_LINK,
    MSG_SAVEDGAME_SAVE,
    MSG_SAVEDGAME_LOAD,
    MSG_PELRITECLINK,
    MSG_REWARD,
    MSG_GETUUID,
    MSG_GETMYPATH, //118
    MSG_GETOPPPATH, //119
    MSG_SHOWBANDAD,
    MSG_HIDEBANDAD,
    MSG_SHOWMIDAD,
    MSG_HIDEMIDAD,
    MSG_SHOWFULLAD,
    MSG_PURCHASE,
    MSG_MULTIAIMODE,
    MSG_MULTIAISTART,
    //////////////////////////////////////////////////////////////////////
    MSG_ACHIEVEMENT_RECORD = 300,
    /// <summary>
    /// Runs from 300 to 318; the trailing number comments stay correct only while the members above
    /// keep their order.
    /// </summary>
    MSG_LEADERBOARD_STAGE_RANK, // 301
    MSG_LEADERBOARD_STAR_RANK, // 302
    MSG_LEADERBOARD_MULTI_RANK, // 303
    MSG_LEADERBOARD_GOLD_RANK, // 304
    MSG_LEADERBOARD_2x2x2_RANK, // 305
    MSG_LEADERBOARD_3x3x3_RANK, // 306
    MSG_LEADERBOARD_4x4x4_RANK, // 307
    MSG_LEADERBOARD_5x5x5_RANK, // 308
    MSG_LEADERBOARD_6x6x6_RANK, // 309
    MSG_LEADERBOARD_7x7x7_RANK, // 310
    MSG_LEADERBOARD_8x8x8_RANK, // 311
    MSG_LEADERBOARD_3x3x3_MISSION2, // 312
    MSG_LEADERBOARD_3x3x3_MISSION3, // 313
    MSG_LEADERBOARD_3x3x3_MISSION4, // 314
    MSG_LEADERBOARD_3x3x3_MISSION5, // 315
    MSG_LEADERBOARD_3x3x3_MISSION6, // 316
    MSG_LEADERBOARD_3x3x3_MISSION7, // 317
    MSG_LEADERBOARD_3x3x3_MISSION8, // 318
    ///////////////////////////////////////////////////////////////////////
    MSG_ITEM = 500,
    /// <summary>
    /// Continues from 500 at MSG_ITEM, so MSG_REWARDAD_SHOW ends at 509.
    /// </summary>
    MSG_MATCHING,
    MSG_MULTISTART,
    MSG_MULTICANCEL,
    MSG_UPGRADE,
    MSG_MOVECUBE,
    MSG_EXIT,
    MSG_SUCCESS,
    MSG_RETRY,
    MSG_REWARDAD_SHOW
}
