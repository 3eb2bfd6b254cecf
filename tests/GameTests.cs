/*
 * Drives the menu and match scripts through Host.Run commands, as a player would, and checks the
 * objects' states and the saved values after each step. The constructor empties PlayerPrefs before
 * every test, so each test starts with no coins, no best score and no bought tanks except what it
 * sets itself. Host, the stub's object list, its game clock and the analytics object are static
 * and survive from test to test. Load rebuilds the level each time, and the ad test waits in
 * relative steps, so neither depends on earlier tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds its level with the start program's builders and plays it by its commands.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this runs before each one.
    /// </summary>
    public GameTests() => PlayerPrefs.DeleteAll();

    static MM mm => Host.mm;

    static void Do(params string[] lines)
    {
        // Splits on single spaces and ignores the returned text, so commands here must be written
        // with single spaces.
        foreach (var line in lines) Host.Run(line.Split(' '));
    }

    /// <summary>
    /// Lists every active index, so a second active object fails the check where Host's
    /// first-active index would not.
    /// </summary>
    static int[] On(GameObject[] objects) => Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    [Fact]
    public void MenuOpensWithSavedMoneyAndBestScoreAndTankZeroOwned()
    {
        PlayerPrefs.SetInt("Money", 750);
        PlayerPrefs.SetInt("Score", 4);
        Host.Load(0);
        Assert.Equal("750", mm.text_Money.text);
        // The double space is part of the text the menu writes.
        Assert.Equal("Your the best score is  4", mm.Text_bestScore.text);
        Assert.True(mm.btn_Play.activeSelf);
        // With tank 0 first, no Prev arrow, Buy button or price shows.
        Assert.False(mm.btn_Buy.activeSelf || mm.Tank_cost.gameObject.activeSelf || mm.PrevArrow.activeSelf);
    }

    [Fact]
    public void PagingShowsArrowsAndPriceByPurchaseOrder()
    {
        PlayerPrefs.SetInt("BoughtTank2", 1);
        Host.Load(0);
        Do("next");
        Assert.Equal(new[] { 1 }, On(mm.cars_icones));
        Assert.True(mm.btn_Buy.activeSelf && mm.PrevArrow.activeSelf && !mm.btn_Play.activeSelf);
        Assert.Equal("2200", mm.Tank_cost.text);
        Do("next");
        Assert.True(mm.btn_Play.activeSelf && !mm.btn_Buy.activeSelf && !mm.Tank_cost.gameObject.activeSelf);
        Assert.False(mm.cars_icones[2].transform.GetChild(0).gameObject.activeSelf);
        // Tank 2 plus four presses reaches the last tank, 6. The fifth press, with Next hidden,
        // leaves it there, and the seven Prev presses likewise stop at 0.
        Do("next", "next", "next", "next", "next");
        Assert.Equal(new[] { 6 }, On(mm.cars_icones));
        Assert.False(mm.NextArrow.activeSelf);
        Do("prev", "prev", "prev", "prev", "prev", "prev", "prev");
        Assert.Equal(new[] { 0 }, On(mm.cars_icones));
        Assert.True(mm.NextArrow.activeSelf && !mm.PrevArrow.activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceAndRaisesTheNext()
    {
        // With 499 coins the 500 price is refused. At exactly 500 the buy goes through, leaving 0,
        // and the next tank's price becomes 2200.
        PlayerPrefs.SetInt("Money", 499);
        Host.Load(0);
        Do("next", "buy");
        Assert.Equal("499", mm.text_Money.text);
        Assert.True(mm.btn_Buy.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("BoughtTank1"));
        PlayerPrefs.SetInt("Money", 500);
        Do("buy");
        Assert.Equal("0", mm.text_Money.text);
        Assert.Equal(1, PlayerPrefs.GetInt("BoughtTank1"));
        Assert.True(mm.btn_Play.activeSelf && !mm.btn_Buy.activeSelf);
        Do("next");
        Assert.Equal("2200", mm.Tank_cost.text);
    }

    [Fact]
    public void PlayStartsTheMatchWithTheChosenTank()
    {
        Host.Load(0);
        // The analytics object survives level loads, so earlier events are cleared first.
        Host.flurry.events.Clear();
        Do("next", "play");
        Assert.Equal(1, PlayerPrefs.GetInt("curr_car"));
        Assert.Equal(1, Host.level);
        Assert.Equal(new[] { "Tap Play Game" }, Host.flurry.events);
        Assert.Equal(new[] { 1 }, On(Host.gm.tanks));
    }

    [Fact]
    public void AdsShowAtMostOncePer180Seconds()
    {
        Host.Load(0);
        // The second ad is refused 179 seconds after the first; one more second makes 180 and lets
        // it through.
        Do("ads", "wait 179", "ads");
        Assert.Equal(1, mm.adds.shown);
        Do("wait 1", "ads");
        Assert.Equal(2, mm.adds.shown);
    }

    [Fact]
    public void MusicButtonFlipsTheLicenceText()
    {
        Host.Load(0);
        Do("music");
        Assert.True(mm.TextMus.activeSelf);
        Do("music");
        Assert.False(mm.TextMus.activeSelf);
    }

    [Fact]
    public void DrivingRampsTorqueAndStopsOnRelease()
    {
        Host.Load(1);
        var p = Host.gm.tanks[0].GetComponent<PlayerController>();
        var rb = p.GetComponent<Rigidbody>();
        // Three steps with the right stick at 1 and the left at -0.5 are expected to give torque
        // 30 and -7.5. Track offsets grow by the stick value over 2000 per step: 3/2000 and
        // -1.5/2000.
        Do("drive 1 -0.5 3");
        Assert.Equal(30f, p.WheelR[1].motorTorque, 3);
        Assert.Equal(-7.5f, p.WheelL[0].motorTorque, 3);
        Assert.Equal(3 / 2000f, p.trac[0].GetComponent<Renderer>().material.mainTextureOffset.x, 6);
        Assert.Equal(-1.5f / 2000f, p.trac[1].GetComponent<Renderer>().material.mainTextureOffset.x, 6);
        Do("drive 1 0 200");
        Assert.InRange(p.WheelR[0].motorTorque, 1000f, 1010f);
        Assert.Equal(0f, p.WheelL[1].motorTorque);
        Assert.Equal(1f, rb.angularDrag);
        // Set by hand because the stub has no physics; releasing both sticks should zero it.
        rb.velocity = new Vector3(1, 0, 0);
        Do("drive 0 0 1");
        Assert.Equal(0f, p.WheelR[0].motorTorque);
        Assert.Equal(0f, rb.velocity.x);
        Assert.Equal(10f, rb.angularDrag);
    }

    [Fact]
    public void CameraButtonCyclesThreeCameras()
    {
        Host.Load(1);
        var cameras = Host.gm.tanks[0].GetComponent<PlayerController>().cameras;
        // Camera 0 starts active, so three presses go 1, 2 and back to 0.
        foreach (var expected in new[] { 1, 2, 0 })
        {
            Do("cam");
            Assert.Equal(new[] { expected }, On(cameras));
        }
    }

    [Fact]
    public void ParkingPaysOnceWhenAllFourMarkersAreIn()
    {
        PlayerPrefs.SetInt("Score", 1);
        Host.Load(1);
        // Marker 3 leaves before marker 4 enters, so all four are never in at once and nothing is
        // paid.
        Do("in 1", "in 2", "in 3", "out 3", "in 4");
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(new[] { 0 }, On(Host.gm.parkings));
        Do("in 3");
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        // Stays 1 because the match score of 1 is not above the saved 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Equal(new[] { 1 }, On(Host.gm.parkings));
        // Two more parkings make score 3 and money 300, and the active place wraps from 2 back to
        // 0.
        Do("in 1", "in 2", "in 3", "in 4", "in 1", "in 2", "in 3", "in 4");
        Assert.Equal(3, PlayerPrefs.GetInt("Score"));
        Assert.Equal(new[] { 0 }, On(Host.gm.parkings));
        // the first place is on again with its flags cleared
        Do("in 1");
        Assert.Equal(300, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void CrashGoesBackToTheMenu()
    {
        Host.Load(1);
        // The crash leads to LoadLevel(0), and Host builds the menu within this same command.
        Do("hit");
        Assert.Equal(0, Host.level);
    }
}
