/*
 * The cultures (CultureIf): three staged contacts, each picking the dialogue by stage and, from
 * the second on, by attitude (peace only for a positive like), each saved to the culture's record
 * and restored when the space scene is built again; a culture gives and removes buffs on its place.
 */
using System.Linq;
using VIDE_Data;
using Xunit;

/// <summary>
/// Each test opens a culture's talk through Talk, then calls CultureIf methods by command and reads
/// the dialogue assigned to the VIDE_Assign on Vide.
/// </summary>
public class CultureTests : GameTest
{
    VIDE_Assign vide;

    /// <summary>
    /// Continues into space, opens the culture panel, picks the culture from CulturesList and opens
    /// its talk, then keeps the assigner for the assertions.
    /// </summary>
    void Talk(string culture)
    {
        Space();
        Do("call Control CultureInform.OpenCulture", $"pick CulturesList {culture}", "call ListenTalk ListenTalk.OpenCultureTalk");
        vide = Get<VIDE_Assign>("Vide");
    }

    [Fact]
    public void ThreeStagesByAttitude_SavedAndRestored()
    {
        Talk("周");                                                     // like 1
        // The rows trace 周's like from 1. Adding 0 keeps 1 and gives ZhouFirst. Adding −3 makes
        // −2, at or below 0, so stage two is war. Adding 5 makes 3, so stage three is peace.
        foreach (var (change, finish, dialogue, stage, like) in new[] {
            (0, "FinshFirstSeen", "ZhouFirst", 1f, 1),
            (-3, "FinshSecendSeen", "ZhouWarSec", 2f, -2),              // like 0 or less: war
            (5, "FinshThrSeen", "ZhouPeaceThr", 3f, 3) })
        {
            Do($"call Control CultureIf.ChangeAttitude {change}", "call Control CultureIf.Seen");
            Assert.Equal(dialogue, vide.assignedDialogue);
            Do("call Control CultureIf.Seen");                            // mid-dialogue: no change
            Assert.Equal(dialogue, vide.assignedDialogue);
            Do($"call Control CultureIf.{finish}");
            // Finishing a stage returns the assigner to the plain Zhou dialogue and writes the
            // stage reached and the like into Data.culture_data.
            Assert.Equal("Zhou", vide.assignedDialogue);
            MapList.OtherCultureAttitude saved = Data.culture_data.Single(c => c.CultureName == "周");
            Assert.Equal((stage, like), (saved.CultureStage, saved.CultureLike));
        }
        Do("call Control CultureIf.Seen");
        Assert.Equal("Zhou", vide.assignedDialogue);                      // no fourth stage

        // Visiting the surface and coming back rebuilds the space scene, and the rebuilt
        // CultureInform entry must carry the saved stage and like.
        Do("call OpenPlantView ChangeScreen.GototheScreen", "call ToSpace ChangeScreen.GototheScreen");
        CultureList zhou = Get<CultureInform>("Control").data.Single(c => c.name == "周");
        Assert.Equal((3f, 3), (zhou.stage, zhou.att.like));
    }

    [Fact]
    public void TheSavedRecordKeepsTheCulturesPower()
    {
        Talk("周");                                                     // power 10, like 1
        Do("call Control CultureIf.FinshFirstSeen", "call Control CultureIf.ChangeAttitude 2",
           "call Control CultureIf.Seen", "call Control CultureIf.FinshSecendSeen");
        MapList.OtherCultureAttitude saved = Data.culture_data.Single(c => c.CultureName == "周");
        // Like 1 plus 2 gives 3 at stage two, and writing stage and like into the record must
        // leave CulturePower at its starting 10.
        Assert.Equal((2f, 3), (saved.CultureStage, saved.CultureLike));
        Assert.Equal(10f, saved.CulturePower);
    }

    [Fact]
    public void ACultureGivesAndRemovesABuffOnItsPlace()
    {
        Talk("周");
        EnterSystem("太阳");                                             // 周 lives on 太阳A1
        Do("call Control CultureIf.FinshFirstSeen");
        MapList.Planet_List home = Data.sun_data.Single(s => s.sun_name == "太阳").planet_data.Single(p => p.planet_name == "太阳A1");
        int before = home.buff_data.Count;
        // Giving the same buff twice must add it once only: active, with the description set, and
        // on 太阳A1 alone.
        for (int i = 0; i < 2; i++)
            Do("call Control CultureIf.SetBuffName 周礼", "call Control CultureIf.SetBuffDis 礼乐之邦的馈赠", "call Control CultureIf.GiveBuff");
        MapList.Planet_Buff buff = home.buff_data.Single(b => b.BuffName == "周礼");
        Assert.True(buff.BuffActive);
        Assert.Equal("礼乐之邦的馈赠", buff.BuffDiscribe);
        Assert.Equal(before + 1, home.buff_data.Count);                   // given once only
        Assert.All(Data.sun_data.SelectMany(s => s.planet_data).Where(p => p != home), p => Assert.DoesNotContain(p.buff_data, b => b.BuffName == "周礼"));

        // RemoveBuff takes only the name set by SetBuffName and must bring the buff count back to
        // its earlier value.
        Do("call Control CultureIf.SetBuffName 周礼", "call Control CultureIf.RemoveBuff");
        Assert.DoesNotContain(home.buff_data, b => b.BuffName == "周礼");
        Assert.Equal(before, home.buff_data.Count);
    }
}
