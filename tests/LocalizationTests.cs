/*
 * Checks LocalizationPlugin's texts against Application.systemLanguage, which each test sets just
 * before calling, with no scene involved. The templates carry {0} for the app name, which differs
 * by language, so the expected text is built with string.Format around getAppName. Share texts for
 * the Others platform end with the two store lines that Stores builds.
 */
using UnityEngine;
using Xunit;
using static LocalizationPlugin;

public class LocalizationTests {
	static string Stores () {
		// Each store address sits on its own line, App Store first and Google Play second.
		return "\nApp Store: " + APP_STORE_ADDRESS + "\nGoogle Play: " + GOOGLE_PLAY_ADDRESS;
	}

	[Theory]
	[InlineData(SystemLanguage.English, "If you have some advice about {0}, please write here:", "I am playing #{0}# !", "I just got 7 scores in #{0}# !", "BEST", "Sound: Off")]
	[InlineData(SystemLanguage.ChineseSimplified, "如果您对 {0} 有什么建议，请写在这里：", "我正在玩 #{0}# ，强烈推荐。", "我刚在 #{0}# 中获得了 7 分，强烈推荐。", "最高分", "声音: 关")]
	[InlineData(SystemLanguage.ChineseTraditional, "如果您對 {0} 有什麽建議，請寫在這裏：", "我正在玩 #{0}# ，強烈推薦。", "我剛在 #{0}# 中獲得了 7 分，強烈推薦。", "最高分", "聲音: 關")]
	[InlineData(SystemLanguage.Japanese, "あなたは {0} のための提案があれば, ここに書いてください:", "私は {0}# を遊んでいた, 強くお勧めします.", "私はちょうど #{0}# で 7 得点を得た, 強くお勧めします.", "ベスト", "サウンド: オフ")]
	public void TextsFollowTheSystemLanguage (SystemLanguage language, string advice, string share, string shareScore, string best, string soundOff) {
		Application.systemLanguage = language;
		string name = getAppName();
		Assert.Equal(string.Format(advice, name), getAdviceString());
		// The same score of 7 goes into the template and into the call, so only the wording is
		// compared.
		Assert.Equal(string.Format(share, name) + Stores(), getShareString(SocialPlatform.Others));
		Assert.Equal(string.Format(shareScore, name) + Stores(), getShareScoreString(7, SocialPlatform.Others));
		Assert.Equal(best, getLocalString("BEST"));
		Assert.Equal(soundOff, getLocalString("Sound: Off"));
	}

	[Fact]
	public void AppNameIsOneForEachLanguageAndPlainChineseIsSimplified () {
		string[] names = new string[4];
		SystemLanguage[] languages = { SystemLanguage.English, SystemLanguage.ChineseSimplified, SystemLanguage.ChineseTraditional, SystemLanguage.Japanese };
		for (int i = 0; i < 4; i++) {
			Application.systemLanguage = languages[i];
			names[i] = getAppName();
		}
		// Four distinct names show that each language has its own app name.
		Assert.Equal(4, new System.Collections.Generic.HashSet<string>(names).Count);
		Application.systemLanguage = SystemLanguage.Chinese;
		// Plain Chinese must give the simplified name and simplified strings.
		Assert.Equal(names[1], getAppName());
		Assert.Equal("最高分", getLocalString("BEST"));
	}

	[Fact]
	public void OnlyFacebookAndTwitterGoWithoutTheClosingHash () {
		Application.systemLanguage = SystemLanguage.English;
		string name = getAppName();
		foreach (SocialPlatform platform in new[] { SocialPlatform.Facebook, SocialPlatform.Twitter }) {
			// Facebook and Twitter drop the '#' after the name, while Sina Weibo and Others keep
			// it.
			Assert.StartsWith("I am playing #" + name + " !", getShareString(platform));
			Assert.StartsWith("I just got 3 scores in #" + name + " !", getShareScoreString(3, platform));
		}
		foreach (SocialPlatform platform in new[] { SocialPlatform.SinaWeibo, SocialPlatform.Others }) {
			Assert.StartsWith("I am playing #" + name + "# !", getShareString(platform));
			Assert.StartsWith("I just got 3 scores in #" + name + "# !", getShareScoreString(3, platform));
		}
	}

	[Theory]
	[InlineData(SystemLanguage.English)]
	[InlineData(SystemLanguage.ChineseSimplified)]
	[InlineData(SystemLanguage.ChineseTraditional)]
	[InlineData(SystemLanguage.Japanese)]
	public void UnknownKeyComesBackUnchanged (SystemLanguage language) {
		Application.systemLanguage = language;
		// Lookup is case-sensitive: "best" is not "BEST" and comes back as given.
		Assert.Equal("No such key", getLocalString("No such key"));
		Assert.Equal("best", getLocalString("best"));
	}

	[Theory]
	[InlineData(SystemLanguage.ChineseSimplified, "评分")]
	[InlineData(SystemLanguage.ChineseTraditional, "評分")]
	[InlineData(SystemLanguage.Japanese, "レビュー")]
	[InlineData(SystemLanguage.English, "Review")]
	public void FirstReviewEntryWins (SystemLanguage language, string review) {
		Application.systemLanguage = language;
		// Each language yields its own word for Review.
		Assert.Equal(review, getLocalString("Review"));
	}
}
