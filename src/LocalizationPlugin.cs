/*
 * Builds the text the user sees in the current system language: the app name, a feedback prompt,
 * share messages with store addresses, and translations of fixed English UI strings. Every method
 * checks Application.systemLanguage in the same order: Chinese and ChineseSimplified together,
 * then ChineseTraditional, then Japanese. Every other language falls back to English. The other
 * plugins pass English keys through getLocalString and use getAdviceString for longer text, so a
 * key must match the English literal exactly to be translated.
 */
using System;
using UnityEngine;

public class LocalizationPlugin : MonoBehaviour
{
	#region iOS config
	/// <summary>
	/// Static field initializers run in text order, so APP_STORE_ADDRESS is built from this value
	/// once when the class loads; changing IOS_APP_ID later at runtime does not update the address.
	/// </summary>
	public static string IOS_APP_ID = "YOUR_IOS_APP_ID";
	public static string APP_STORE_ADDRESS = "http://itunes.apple.com/app/id" + IOS_APP_ID;
	#endregion

	#region Android config
	/// <summary>
	/// Same rule as above: GOOGLE_PLAY_ADDRESS copies this package name only when the class loads.
	/// </summary>
	public static string ANDROID_PACKAGE_NAME = "com.garlavio.ShootPlane";
	public static string GOOGLE_PLAY_ADDRESS = "http://play.google.com/store/apps/details?id=" + ANDROID_PACKAGE_NAME;
	#endregion

	#region Use this for initialization
	void Start ()
	{
	}
	#endregion
	
	#region Update is called once per frame
	void Update ()
	{
	}
	#endregion

	#region getAppName
	/// <summary>
	/// Chinese and ChineseSimplified share one name; every language other than the three Chinese
	/// values and Japanese falls through to the English name.
	/// </summary>
	public static string getAppName()
	{
		if( Application.systemLanguage == SystemLanguage.Chinese ||
		    Application.systemLanguage == SystemLanguage.ChineseSimplified )
		{
			return "全民打飞机";
		}
		else if( Application.systemLanguage == SystemLanguage.ChineseTraditional )
		{
			return "全民打飛機";
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			return "シュートプレーン";
		}
		return "ShootPlane";
	}
	#endregion

	#region getAdviceString
	/// <summary>
	/// Calls getAppName and embeds the name in a sentence that asks the user to write suggestions;
	/// AdvicePlugin sends the result as the body of its message.
	/// </summary>
	public static string getAdviceString()
	{
		string appName = getAppName ();
		string advice = string.Empty;
		if( Application.systemLanguage == SystemLanguage.Chinese ||
		    Application.systemLanguage == SystemLanguage.ChineseSimplified )
		{
			advice = "如果您对 " + appName + " 有什么建议，请写在这里：";
		}
		else if( Application.systemLanguage == SystemLanguage.ChineseTraditional )
		{
			advice = "如果您對 " + appName + " 有什麽建議，請寫在這裏：";
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			advice = "あなたは " + appName + " のための提案があれば, ここに書いてください:";
		}
		else
		{
			advice = "If you have some advice about " + appName + ", please write here:";
		}

		return advice;
	}
	#endregion

	// Share score string
	public enum SocialPlatform
	{
		/// <summary>
		/// Only Twitter and Facebook change the output of the share builders; SinaWeibo and Others
		/// both take the closing-hashtag path.
		/// </summary>
		Facebook,
		Twitter,
		SinaWeibo,
		Others,
	};

	/// <summary>
	/// Builds a multi-line share message. The first line is a sentence with the score and the app
	/// name as a hashtag, and the App Store and Google Play addresses follow on their own lines,
	/// separated by \n.
	/// </summary>
	public static string getShareScoreString(int score, SocialPlatform socialPlatform )
	{
		string appName = getAppName ();
		string toShareWords = string.Empty;

		string hashTag = string.Empty;
		// Twitter and Facebook get a single leading "#"; every other platform, here SinaWeibo and Others,
		// gets a closing "#" too, e.g. "#ShootPlane#", the topic form that platform uses.
		if( socialPlatform == SocialPlatform.Twitter || socialPlatform == SocialPlatform.Facebook )
		{
			hashTag = string.Empty;
		}
		else
		{
			hashTag = "#";
		}

		if( Application.systemLanguage == SystemLanguage.Chinese ||
		    Application.systemLanguage == SystemLanguage.ChineseSimplified )
		{
			// Every language branch repeats the same two store lines, taking the addresses from
			// the static fields computed when the class loads.
			toShareWords = "我刚在 #" + appName + hashTag + " 中获得了 " + score + " 分，强烈推荐。\n" +
					       "App Store: " + APP_STORE_ADDRESS + "\n" +
					       "Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else if( Application.systemLanguage == SystemLanguage.ChineseTraditional )
		{
			toShareWords = "我剛在 #" + appName + hashTag + " 中獲得了 " + score + " 分，強烈推薦。\n" +
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			toShareWords = "私はちょうど #" + appName + hashTag + " で " + score  + " 得点を得た, 強くお勧めします.\n" + 
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else
		{
			toShareWords = "I just got " + score + " scores in #" + appName + hashTag + " !\n" +
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		return toShareWords;
	}

	/// <summary>
	/// Same layout as getShareScoreString without a score, and with the same hashtag rule for each
	/// platform.
	/// </summary>
	public static string getShareString(SocialPlatform socialPlatform )
	{
		string appName = getAppName ();
		string toShareWords = string.Empty;

		string hashTag = string.Empty;
		// Mirrors the hashtag choice in getShareScoreString; keep the two in step when a platform
		// is added.
		if( socialPlatform == SocialPlatform.Twitter || socialPlatform == SocialPlatform.Facebook )
		{
			hashTag = string.Empty;
		}
		else
		{
			hashTag = "#";
		}
		
		if( Application.systemLanguage == SystemLanguage.Chinese ||
		    Application.systemLanguage == SystemLanguage.ChineseSimplified )
		{
			toShareWords = "我正在玩 #" + appName + hashTag + " ，强烈推荐。\n" +
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else if( Application.systemLanguage == SystemLanguage.ChineseTraditional )
		{
			toShareWords = "我正在玩 #" + appName + hashTag + " ，強烈推薦。\n" +
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			toShareWords = "私は " + appName + hashTag + " を遊んでいた, 強くお勧めします.\n" + 
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		else
		{
			toShareWords = "I am playing #" + appName + hashTag + " !\n" +
			"App Store: " + APP_STORE_ADDRESS + "\n" +
			"Google Play: " + GOOGLE_PLAY_ADDRESS;
		}
		return toShareWords;
	}

	/// <summary>
	/// Looks up an English key in the branch for the current language using exact, case-sensitive
	/// comparison and returns the first match. Unknown keys, and every language without a branch,
	/// get the key back unchanged, so a missing translation shows English text rather than failing.
	/// A null key throws on the first Equals call in the Chinese or Japanese branches but is
	/// returned as null otherwise.
	/// </summary>
	public static string getLocalString( string aString )
	{
		if( Application.systemLanguage == SystemLanguage.Chinese ||
		    Application.systemLanguage == SystemLanguage.ChineseSimplified )
		{
			if( aString.Equals("Share") )
				return "分享";

			if( aString.Equals("Share failed!") )
				return "分享失败!";

			if( aString.Equals ("Share succeeded!") )
				return "分享成功!";

			if( aString.Equals ("OK") )
				return "确定";

			if( aString.Equals ("Review") )
				return "评分";

			// The key must match the caller's text exactly, including the \n line breaks, as
			// ReviewPlugin.init passes it.
			if( aString.Equals ("If you enjoy playing this game, would you mind taking a moment to rate it?\nIt won't take more than a minute.\nThanks for your support!") )
				return "如果你喜欢玩这个游戏，你介意花一点时间给它评分吗？\n不会超过一分钟。\n感谢您的支持！";

			if( aString.Equals ("Rate it") )
				return "评分";

			if( aString.Equals ("No, Thanks") )
				return "不, 谢谢";

			if( aString.Equals ("Later") )
				return "以后再说";

			if( aString.Equals ("Sound: On") )
				return "声音: 开";

			if( aString.Equals ("Sound: Off") )
				return "声音: 关";

			if( aString.Equals ("BEST") )
				return "最高分";

			if( aString.Equals ("Game Over") )
				return "游戏结束";

			if( aString.Equals ("Retry") )
				return "重新开始";

			if( aString.Equals ("Review") )
				return "评论";

			if( aString.Equals ("Advice") )
				return "建议";

			if( aString.Equals ("More") )
				return "更多";

			// Both "Option" and "OPTION" are listed because the lookup is case-sensitive.
			if( aString.Equals ("Option") )
				return "选项";

			if( aString.Equals ("OPTION") )
				return "选项";

			if( aString.Equals ("Resume") )
				return "继续游戏";

			if( aString.Equals ("RANKLIST") )
				return "排行榜";

			if( aString.Equals ("TAP TO START") )
				return "点击开始游戏";
		}
		else if( Application.systemLanguage == SystemLanguage.ChineseTraditional )
		{
			if( aString.Equals("Share") )
				return "分享";
			
			if( aString.Equals("Share failed!") )
				return "分享失敗!";
			
			if( aString.Equals ("Share succeeded!") )
				return "分享成功!";
			
			if( aString.Equals ("OK") )
				return "確定";
			
			if( aString.Equals ("Review") )
				return "評分";
			
			if( aString.Equals ("If you enjoy playing this game, would you mind taking a moment to rate it?\nIt won't take more than a minute.\nThanks for your support!") )
				return "如果你喜歡玩這個遊戲，你介意花一點時間給它評分嗎？\n不會超過一分鍾。\n感謝您的支持！";
			
			if( aString.Equals ("Rate it") )
				return "評分";
			
			if( aString.Equals ("No, Thanks") )
				return "不, 謝謝";
			
			if( aString.Equals ("Later") )
				return "以後再說";
			
			if( aString.Equals ("Sound: On") )
				return "聲音: 開";
			
			if( aString.Equals ("Sound: Off") )
				return "聲音: 關";
			
			if( aString.Equals ("BEST") )
				return "最高分";
			
			if( aString.Equals ("Game Over") )
				return "遊戲結束";
			
			if( aString.Equals ("Retry") )
				return "重新開始";
			
			if( aString.Equals ("Review") )
				return "評論";
			
			if( aString.Equals ("Advice") )
				return "建議";
			
			if( aString.Equals ("More") )
				return "更多";
			
			if( aString.Equals ("Option") )
				return "選項";
			
			if( aString.Equals ("OPTION") )
				return "選項";
			
			if( aString.Equals ("Resume") )
				return "繼續遊戲";
			
			if( aString.Equals ("RANKLIST") )
				return "排行榜";
			
			if( aString.Equals ("TAP TO START") )
				return "點擊開始遊戲";
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			if( aString.Equals("Share") )
				return "シェア";
			
			if( aString.Equals("Share failed!") )
				return "シェアは失敗しました!";
			
			if( aString.Equals ("Share succeeded!") )
				return "シェアは成功しました!";
			
			if( aString.Equals ("OK") )
				return "OK";
			
			if( aString.Equals ("Review") )
				return "レビュー";
			
			if( aString.Equals ("If you enjoy playing this game, would you mind taking a moment to rate it?\nIt won't take more than a minute.\nThanks for your support!") )
				return "楽しんでいただけたならば簡単なご意見をお願いします。このゲームを評価しますか？";
			
			if( aString.Equals ("Rate it") )
				return "はい";
			
			if( aString.Equals ("No, Thanks") )
				return "いいえ";
			
			if( aString.Equals ("Later") )
				return "後で見る";
			
			if( aString.Equals ("Sound: On") )
				return "サウンド: オープン";
			
			if( aString.Equals ("Sound: Off") )
				return "サウンド: オフ";
			
			if( aString.Equals ("BEST") )
				return "ベスト";
			
			if( aString.Equals ("Game Over") )
				return "ゲームオーバー";
			
			if( aString.Equals ("Retry") )
				return "リトライ";
			
			if( aString.Equals ("Review") )
				return "レビュー";
			
			if( aString.Equals ("Advice") )
				return "アドバイス";
			
			if( aString.Equals ("More") )
				return "もっと";
			
			if( aString.Equals ("Option") )
				return "オプション";
			
			if( aString.Equals ("OPTION") )
				return "オプション";
			
			if( aString.Equals ("Resume") )
				return "続ける";
			
			if( aString.Equals ("RANKLIST") )
				return "ランキング";
			
			if( aString.Equals ("TAP TO START") )
				return "タップしてゲームを開始する";
		}
		
		// Reached when no branch matched, so a non-null key always yields a string.
		return aString;
	}
}
