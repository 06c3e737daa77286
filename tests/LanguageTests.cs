/*
 * Builds a title screen whose texts, sprite and language-specific objects LanguageManager
 * refreshes. The tests then check switching languages, the first start following the LANG
 * variable, and later starts keeping the saved choice.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : SceneTest
{
    LanguageManager manager;
    Text label;
    Text title;
    Image logo;
    LanguageActive[] actives;

    void Title()
    {
        Load(() =>
        {
            manager = Make<LanguageManager>();
            label = Make<Text>("Label");
            label.gameObject.AddComponent<LanguageText>().key = "Language_US";
            manager.languageKeyText = label.gameObject.AddComponent<LanguageKeyText>();
            title = Make<Text>("Title");
            var titleText = title.gameObject.AddComponent<LanguageText>();
            titleText.key = "Title";
            manager.languageText = new[] { titleText };
            logo = Make<Image>("Logo");
            var sprite = logo.gameObject.AddComponent<LanguageSprite>();
            // Sprites and actives are ordered zh, ja, en; the tests expect the sprite whose name
            // matches the language.
            sprite.sprites = new[] { new Sprite { name = "zh" }, new Sprite { name = "ja" }, new Sprite { name = "en" } };
            manager.languageSprite = new[] { sprite };
            actives = new[] { "zh", "ja", "en" }.Select(code =>
            {
                var active = Make<LanguageActive>(code);
                active.key = code;
                return active;
            }).ToArray();
            manager.languageActive = actives;
        });
    }

    [Fact]
    public void SetLanguageRefreshesEveryPart()
    {
        Title();
        Assert.Equal("Escape\nthe Room", title.text);

        // After ja is set, the label keyed Language_US shows that language's own name, only the ja
        // object stays active and the choice is saved.
        manager.SetLanguage("ja");

        Assert.Equal("日本語", label.text);
        Assert.Equal("部屋から\n脱出", title.text);
        Assert.Equal("ja", logo.sprite.name);
        Assert.Equal(new[] { false, true, false }, actives.Select(a => a.gameObject.activeSelf));
        Assert.Equal("ja", PlayerPrefs.GetString("language"));
    }

    [Theory]
    [InlineData("en_GB.UTF-8", "en")]
    [InlineData("zh_TW.UTF-8", "zh")]
    [InlineData("zh_CN.UTF-8", "zh")]
    [InlineData("ja_JP.UTF-8", "ja")]
    [InlineData("fr_FR.UTF-8", "en")]
    public void FirstStartFollowsTheSystemLanguage(string lang, string code)
    {
        // The constructor sets en_US; here only the language part decides, and a language other
        // than zh or ja falls back to en.
        Environment.SetEnvironmentVariable("LANG", lang);
        Title();
        Assert.Equal(code, LocalizationText.GetLanguage());
        Assert.Equal("false", PlayerPrefs.GetString("First"));
    }

    [Fact]
    public void LaterStartsKeepTheSavedLanguage()
    {
        PlayerPrefs.SetString("First", "false");
        PlayerPrefs.SetString("language", "zh");
        // The saved zh wins over the constructor's en_US because First is already false.
        Title();
        Assert.Equal("繁體中文", label.text);
        Assert.Equal("zh", logo.sprite.name);
    }
}
