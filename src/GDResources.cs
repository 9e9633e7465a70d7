/*
 * Holds fixed string identifiers, named after achievements and leaderboards, so that other code
 * can refer to each entry by a readable name instead of a raw id string. All 87 members are
 * constants on one static class with no state and no methods. Nothing needs to be created or
 * initialised first, and there is no required call order: a caller just reads a constant wherever
 * it needs the id. Achievement and leaderboard entries share one numbered series of values, and
 * each value in that series appears exactly once.
 */
using UnityEngine;

/// <summary>
/// Every member is const, so the compiler copies each value into any code that reads it. If a value
/// changes here, code in another assembly sees the new value only after that assembly is rebuilt.
/// Because they are compile-time constants, these values can also serve as switch case labels and
/// attribute arguments, which static readonly fields could not.
/// </summary>
public static class GDResources
{
	/// <summary>
	/// Values count up from 01 in declaration order and end at 87 with the last entry. The numbers
	/// do not group the two kinds, since both leaderboard constants sit inside the achievement run.
	/// A new entry needs a value not already used here, because two names with one value would
	/// stand for the same id.
	/// </summary>
	public const string achievement_ahh_ahh_ahh_ahh = "PLAY_GAMES_ID_01";

	public const string achievement_ouch_my_wand = "PLAY_GAMES_ID_02";

	public const string achievement_peek_a_boo = "PLAY_GAMES_ID_03";

	public const string achievement_reason_for_our_income = "PLAY_GAMES_ID_04";

	public const string achievement_avada_kedavra = "PLAY_GAMES_ID_05";

	public const string achievement_marathonist = "PLAY_GAMES_ID_06";

	public const string achievement_carverick_hunter = "PLAY_GAMES_ID_07";

	public const string achievement_who_is_hungry_always_appears = "PLAY_GAMES_ID_08";

	public const string achievement_you_teach_me_and_ill_teach_you = "PLAY_GAMES_ID_09";

	public const string achievement_expelliarmus = "PLAY_GAMES_ID_10";

	public const string achievement_dejav = "PLAY_GAMES_ID_11";

	public const string achievement_its_popping = "PLAY_GAMES_ID_12";

	public const string achievement_city_delights = "PLAY_GAMES_ID_13";

	public const string achievement_a_wild_jobson_was_captured = "PLAY_GAMES_ID_14";

	public const string achievement_armored_armadillo = "PLAY_GAMES_ID_15";

	public const string achievement_welcome_to_crumb_dash = "PLAY_GAMES_ID_16";

	public const string achievement_no_more_alive_are_you = "PLAY_GAMES_ID_17";

	public const string achievement_boo = "PLAY_GAMES_ID_18";

	public const string achievement_who_wants_prizes = "PLAY_GAMES_ID_19";

	public const string achievement_danger_without_cylinders = "PLAY_GAMES_ID_20";

	public const string achievement_go_further = "PLAY_GAMES_ID_21";

	public const string achievement_the_illicit_seed_industry_is_grateful = "PLAY_GAMES_ID_22";

	public const string achievement_through_the_fire_and_the_flames = "PLAY_GAMES_ID_23";

	public const string achievement_where_two_fit_everyone_fits = "PLAY_GAMES_ID_24";

	public const string achievement_what_a_fright = "PLAY_GAMES_ID_25";

	public const string achievement_creative_technologie = "PLAY_GAMES_ID_26";

	public const string achievement_dream_land = "PLAY_GAMES_ID_27";

	public const string achievement_its_not_crazy = "PLAY_GAMES_ID_28";

	public const string achievement_find_the_dragon_balls_look_out_for_them_all = "PLAY_GAMES_ID_29";

	public const string achievement_the_birdies_of_ghetto_are_grateful = "PLAY_GAMES_ID_30";

	public const string achievement_eye_of_the_tiger = "PLAY_GAMES_ID_31";

	public const string achievement_gotta_catch_em_all_its_you_and_me = "PLAY_GAMES_ID_32";

	public const string achievement_the_sponsors_love_you = "PLAY_GAMES_ID_33";

	public const string achievement_i_know_its_my_destiny = "PLAY_GAMES_ID_34";

	public const string achievement_ready_steady_go = "PLAY_GAMES_ID_35";

	public const string achievement_too_fast = "PLAY_GAMES_ID_36";

	public const string achievement_jewelbug = "PLAY_GAMES_ID_37";

	public const string achievement_oh_my_beak = "PLAY_GAMES_ID_38";

	public const string achievement_back_from_the_ashes = "PLAY_GAMES_ID_39";

	public const string achievement_you_need_to_sleep = "PLAY_GAMES_ID_40";

	public const string achievement_ghost_buster = "PLAY_GAMES_ID_41";

	public const string achievement_za_warudo = "PLAY_GAMES_ID_42";

	public const string achievement_back_to_the_past = "PLAY_GAMES_ID_43";

	/// <summary>
	/// Only this constant and the crumb combo one carry the leaderboard_ prefix. Every other name
	/// starts with achievement. Since the values share one series, only the prefix, not the value,
	/// tells the two kinds apart.
	/// </summary>
	public const string leaderboard_distance = "PLAY_GAMES_ID_44";

	/// <summary>
	/// The achievement entries resume straight after the first leaderboard entry, continuing the
	/// shared series at 45.
	/// </summary>
	public const string achievement_where_one_fits_two_fits = "PLAY_GAMES_ID_45";

	public const string achievement_its_not_hurry = "PLAY_GAMES_ID_46";

	public const string achievement_wingardium_levios = "PLAY_GAMES_ID_47";

	public const string achievement_losing_the_temperature = "PLAY_GAMES_ID_48";

	public const string achievement_good_samaritan = "PLAY_GAMES_ID_49";

	public const string achievement_staying_alive = "PLAY_GAMES_ID_50";

	public const string achievement_yare_yare_daze = "PLAY_GAMES_ID_51";

	public const string achievement_its_peanut_butter_jelly_time = "PLAY_GAMES_ID_52";

	public const string achievement_heroes_never_die = "PLAY_GAMES_ID_53";

	public const string achievement_mamma_mia = "PLAY_GAMES_ID_54";

	public const string achievement_accio = "PLAY_GAMES_ID_55";

	public const string achievement_may_the_crumb_be_with_you = "PLAY_GAMES_ID_56";

	public const string achievement_waka_waka = "PLAY_GAMES_ID_57";

	/// <summary>
	/// This is the second and last leaderboard entry, at 58 in the shared series. The achievement
	/// entries carry on after it from 59.
	/// </summary>
	public const string leaderboard_crumb_combo = "PLAY_GAMES_ID_58";

	public const string achievement_find_new_roads = "PLAY_GAMES_ID_59";

	public const string achievement_a_sunflower_on_your_hair = "PLAY_GAMES_ID_60";

	public const string achievement_its_over_9000 = "PLAY_GAMES_ID_61";

	public const string achievement_its_great_but_its_not_two = "PLAY_GAMES_ID_62";

	public const string achievement_advertisement_boy = "PLAY_GAMES_ID_63";

	public const string achievement_ultra_instinct = "PLAY_GAMES_ID_64";

	public const string achievement_its_not_your_time_to_go_not_yet = "PLAY_GAMES_ID_65";

	public const string achievement_cruel_life = "PLAY_GAMES_ID_66";

	public const string achievement_cover_your_noses = "PLAY_GAMES_ID_67";

	public const string achievement_hot_wheel_make_it_epic = "PLAY_GAMES_ID_68";

	public const string achievement_its_a_me_jobson = "PLAY_GAMES_ID_69";

	/// <summary>
	/// This name is the bare prefix with no descriptive suffix. Code refers to it as
	/// GDResources.achievement, and renaming it changes every such reference at compile time.
	/// </summary>
	public const string achievement = "PLAY_GAMES_ID_70";

	public const string achievement_beak_was_made_to_eat = "PLAY_GAMES_ID_71";

	public const string achievement_yellow_rat_i_choose_you = "PLAY_GAMES_ID_72";

	public const string achievement_above_and_beyond = "PLAY_GAMES_ID_73";

	public const string achievement_50_shades_of_cylinder = "PLAY_GAMES_ID_74";

	public const string achievement_someone_still_pilots_that = "PLAY_GAMES_ID_75";

	public const string achievement_halloween_is_here = "PLAY_GAMES_ID_76";

	public const string achievement_pi_pi_pi_pi_pidgeonjin = "PLAY_GAMES_ID_77";

	public const string achievement_one_is_too_little_two_is_good_three_is_deluxe = "PLAY_GAMES_ID_78";

	public const string achievement_super_s_jobson = "PLAY_GAMES_ID_79";

	public const string achievement_snake_snake_snaaaaake = "PLAY_GAMES_ID_80";

	public const string achievement_our_daily_crumb = "PLAY_GAMES_ID_81";

	public const string achievement_sync_and_quality = "PLAY_GAMES_ID_82";

	public const string achievement_its_small_but_its_not_half = "PLAY_GAMES_ID_83";

	public const string achievement_the_jobson_the_devil_kneaded = "PLAY_GAMES_ID_84";

	public const string achievement_its_the_pizza_ = "PLAY_GAMES_ID_85";

	public const string achievement_stretching_the_legs = "PLAY_GAMES_ID_86";

	/// <summary>
	/// This is the final entry, with value 87. Any constant added after it keeps every value
	/// distinct only if it continues the series from 88.
	/// </summary>
	public const string achievement_jobson_snow = "PLAY_GAMES_ID_87";
}
