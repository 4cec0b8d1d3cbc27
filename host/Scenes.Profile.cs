// The lobby's profile view: the stats, ranking and history windows and the profile tabs, each
// opened by its button in the view's menu (the editor's persistent listeners: close the others,
// open this one).
using AreaUI;
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The pages are built first and only then wired, so that every menu button's listener can
    /// reach all seven pages through the shared array.
    /// </summary>
    static partial void BuildProfileViews(Transform views)
    {
        var view = NewView<UIView>("Profile", views, UISection.Profile);
        var menu = Ui("Menu", view.transform).transform;
        // The menu buttons are added in this order, and each one is named and labelled after its
        // page's GameObject name (for example "Stats" or "Quests"). Every builder must return a
        // UIOpenableElement.
        UIOpenableElement[] pages = { ProfileStats(view.transform), ProfileRanking(view.transform), ProfileHistory(view.transform),
            ProfileOverview(view.transform), ProfileAchievements(view.transform), ProfilePortraits(view.transform), ProfileQuests(view.transform) };
        foreach (var page in pages)
        {
            // Each page starts invisible and non-interactable. It only shows once its button opens
            // it.
            page.canvasGroup.alpha = 0;
            page.interactable = false;
            page.closeButton = Button("Close", page.transform, "Close");
            // Each iteration gets its own page variable, so every listener opens its own page
            // rather than the last one in the array.
            Button(page.name, menu, page.name).onClick.AddListener(() =>
            {
                // Opening one page closes the other six first. For example, clicking "Ranking"
                // closes Stats, History, Overview, Achievements, Portraits and Quests, then opens
                // Ranking, so at most one page is open at a time.
                foreach (var other in pages) if (other != page) other.Close(true);
                page.Open();
            });
        }
    }

    /// <summary>
    /// Every window gets a "Loading..." label. The "Rows" container is added only when content is
    /// true, and it is where the ranking row template and the window's rows go.
    /// </summary>
    static T Window<T>(string name, Transform parent, bool content = true) where T : WIN<T>
    {
        var win = Ui(name, parent).AddComponent<T>();
        win.Loading = Text("Loading", win.transform, "Loading...").transform;
        if (content) win.Content = Ui("Rows", win.transform).transform;
        return win;
    }

    static winProfileStats ProfileStats(Transform parent)
    {
        // Stats passes false, so this window has no Content, and its text fields sit directly
        // under the window.
        var win = Window<winProfileStats>("Stats", parent, false);
        win.Icon = Ui("Icon", win.transform, typeof(Image)).GetComponent<Image>();
        // One text per stat, named by its key. None of them is assigned to a field here.
        foreach (var key in new[] { "nick", "country", "Favourite", "play_time", "matches", "wins", "kills", "deaths", "score" })
            Text(key, win.transform);
        return win;
    }

    static winProfileRanking ProfileRanking(Transform parent)
    {
        var win = Window<winProfileRanking>("Ranking", parent);
        win.GlobalButton = Tab<SelectableButton>("Global", win.transform);
        win.LocalButton = Tab<SelectableButton>("Local", win.transform);
        // Tab<T> gives a tab only its selected mark, so the two ranking tabs get their label texts
        // here.
        foreach (var b in new[] { win.GlobalButton, win.LocalButton }) b.label = Text("Label", b.transform);
        var next = Text("NextUpdate", win.transform);
        // The counter component sits on the NextUpdate text's own GameObject and is then pointed
        // at that text.
        win.TimeToNextUpdate = next.gameObject.AddComponent<TimeLeftCounter>();
        win.TimeToNextUpdate.Counter = next;
        // The player's own row sits directly in the window, outside Content. The row template goes
        // under Content.
        win.Player = RankingRow("Me", win.transform);
        win.ItemPrefab = RankingRow("Row", win.Content);
        return win;
    }

    static ProfileRankingItem RankingRow(string name, Transform parent)
    {
        var row = Ui(name, parent, typeof(Image)).AddComponent<ProfileRankingItem>();
        row.BG = row.GetComponent<Image>();
        row.PlaceIcon = Ui("Medal", row.transform, typeof(Image)).GetComponent<Image>();
        row.Position = Text("Position", row.transform);
        row.Name = Text("Name", row.transform);
        row.Points = Text("Points", row.transform);
        // isMe holds a single transform, the "(you)" label.
        row.isMe = new[] { Text("You", row.transform, "(you)").transform };
        // Two background colours and three place colours. How they are applied is left to
        // ProfileRankingItem.
        row.BGColors = new Color32[] { new Color32(40, 40, 40, 255), new Color32(60, 60, 60, 255) };
        row.PlaceColors = new Color32[] { new Color32(255, 215, 0, 255), new Color32(192, 192, 192, 255), new Color32(205, 127, 50, 255) };
        return row;
    }

    static winProfileHistory ProfileHistory(Transform parent)
    {
        var win = Window<winProfileHistory>("History", parent);
        // A parent of null keeps the match row template out of the window, unlike the ranking
        // template, which sits under Content.
        var row = Prefab("Match", null, typeof(Image)).AddComponent<ProfileHistoryItem>();
        row.Ramka = row.GetComponent<Image>();
        row.ModeIcon = Ui("Mode", row.transform, typeof(Image)).GetComponent<Image>();
        row.CharIcon = Ui("Fighter", row.transform, typeof(Image)).GetComponent<Image>();
        row.WinPlace = Text("Result", row.transform);
        // Map, Kills, Deaths and Points are plain texts under the row, with no field pointing at
        // them.
        foreach (var key in new[] { "Map", "Kills", "Deaths", "Points" }) Text(key, row.transform);
        win.ItemPrefab = row;
        return win;
    }

    static ProfileOverviewTab ProfileOverview(Transform parent)
    {
        var tab = Ui("Overview", parent).AddComponent<ProfileOverviewTab>();
        var stat = Prefab("Stat", null).AddComponent<UIProfileStat>();
        // The inner call sets descriptionTextfield and the outer one sets valueTextfield on the
        // same stat template. The field names are passed as strings and must match the component's
        // fields as spelled.
        Set(Set(stat, "descriptionTextfield", Text("Description", stat.transform)), "valueTextfield", Text("Value", stat.transform));
        var title = Ui("Title", tab.transform).AddComponent<TMP_Dropdown>();
        // The title dropdown starts with three fixed options.
        foreach (var t in new[] { "Rookie", "Brawler", "Champion" }) title.options.Add(new TMP_Dropdown.OptionData(t));
        return Set(Set(tab, "profileStatPrefab", stat), "titleDropDown", title);
    }

    static ProfileAchievementsTab ProfileAchievements(Transform parent)
    {
        var tab = Ui("Achievements", parent).AddComponent<ProfileAchievementsTab>();
        var entity = Prefab("Achievement", null).AddComponent<AchievementEntity>();
        entity.description = Text("Description", entity.transform);
        entity.progress = Text("Progress", entity.transform);
        entity.reward = Text("Reward", entity.transform);
        // completedMark is the label's GameObject, which AchievementEntity.SetAchievement switches
        // on or off from its completed argument.
        entity.completedMark = Text("Completed", entity.transform, "completed").gameObject;
        Set(tab, "achivementPrefab", entity);
        // Each selector pairs with the scroll list set two lines below: "Current" with
        // CurrentList, "Done" with DoneList.
        Set(tab, "achievementsSelector", Tab<SelectableTab>("Current", tab.transform));
        Set(tab, "completedSelector", Tab<SelectableTab>("Done", tab.transform));
        Set(tab, "achivementsScrollRect", List("CurrentList", tab.transform));
        return Set(tab, "completedScrollRect", List("DoneList", tab.transform));
    }

    static ProfilePortraitsTab ProfilePortraits(Transform parent)
    {
        var tab = Ui("Portraits", parent).AddComponent<ProfilePortraitsTab>();
        var portrait = Prefab("Portrait", null, typeof(Image)).AddComponent<PortraitEnity>();
        // The portrait's image is the template's own Image. Its border is a child Image.
        Set(Set(portrait, "image", portrait.GetComponent<Image>()), "border", Ui("Border", portrait.transform, typeof(Image)).GetComponent<Image>());
        Set(tab, "portraitEnity", portrait);
        Set(tab, "avatarsSelector", Tab<SelectableTab>("Avatars", tab.transform));
        Set(tab, "emotesSelector", Tab<SelectableTab>("Emotes", tab.transform));
        Set(tab, "avatarsScrollRect", List("AvatarList", tab.transform));
        return Set(tab, "emotesScrollRect", List("EmoteList", tab.transform));
    }

    static ProfileQuestsTab ProfileQuests(Transform parent)
    {
        var tab = Ui("Quests", parent).AddComponent<ProfileQuestsTab>();
        var quest = Prefab("Quest", null, typeof(Image)).AddComponent<QuestEntity>();
        // The three nested calls set the description, the reward and the background on the one
        // quest template.
        Set(Set(Set(quest, "descriptionTextField", Text("Description", quest.transform)), "rewardTextField", Text("Reward", quest.transform)),
            "backgroundImage", quest.GetComponent<Image>());
        Set(tab, "questPrefab", quest);
        return Set(tab, "questContainer", Ui("QuestList", tab.transform).transform);
    }

    /// <summary>A tab with its "Selected" mark.</summary>
    static T Tab<T>(string name, Transform parent) where T : SelectableTab
    {
        var tab = Ui(name, parent).AddComponent<T>();
        // The mark starts hidden, so no tab shows as selected when the scene is activated.
        tab.selectedMark = Text("Selected", tab.transform, "selected").gameObject;
        tab.selectedMark.SetActive(false);
        return tab;
    }

    static ScrollRect List(string name, Transform parent)
    {
        var list = Ui(name, parent).AddComponent<ScrollRect>();
        // The scroll list's content is its own RectTransform, so entries added to the list go
        // straight under the ScrollRect's object.
        list.content = (RectTransform)list.transform;
        return list;
    }
}
