/*
 * xUnit tests that drive the game through the Player harness. Each test builds a fresh scene, runs
 * frames, and presses buttons by function code with Osu or cards with Kurikku. It then checks
 * meinsc's state, card fields and the sprite names that Miseru reports. Kaishi goes from the title
 * to a dealt board, with button 60 or 70 choosing the side, and several tests then overwrite card
 * pictures and joutai to set up exact positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static meinsc M => Player.Mein;

    static void Kaishi(int dare)
    {
        Player.Build();
        Player.Koma(60);
        Player.Osu(1);
        Player.Osu(100);
        Player.Osu(110);
        // Only two frames run after the last press, so the deal is done but the opponent, which
        // waits 31 frames, has not yet picked. This leaves the test free to rewrite the cards.
        Player.Botan(dare).botanosu();
        Player.Koma(2);
    }

    [Fact]
    public void MenusLeadToADealtBoard()
    {
        Player.Build();
        Player.Koma(60);
        Assert.Equal(3, M.patan);
        Player.Osu(1);
        Assert.Equal(11, M.patan);
        Player.Osu(100, 2);
        Assert.Equal(15, M.patan);
        Player.Osu(111);
        Assert.Equal(11, M.patan);
        Player.Osu(100, 2);
        Player.Osu(110);
        Assert.Equal(50, M.patan);
        Player.Osu(60);
        Assert.Equal((100, 1, "cg2"), (M.patan, M.taan, M.haikei.sprite.name));
        Assert.All(Enumerable.Range(0, 36), b => Assert.Equal("ura0", Player.Miseru(b)));
        // The shuffle moves pictures between cards but keeps the multiset, so the sorted list is
        // still 0,0,1,1 up to 17,17.
        Assert.Equal(Enumerable.Range(0, 36).Select(i => i / 2), Enumerable.Range(0, 36).Select(b => Player.Kado(b).egara).OrderBy(e => e));
    }

    [Fact]
    public void VolumeStaysWithinOne()
    {
        Player.Build();
        Player.Koma(1);
        AudioSource a = M.GetComponent<AudioSource>();
        Player.Osu(20);
        // The volume is compared to three places because 1 minus 0.1f is not exact in float. The
        // two later presses clamp at 1.
        Assert.Equal(0.9, a.volume, 3);
        Player.Osu(10);
        Player.Osu(10);
        Assert.Equal(1f, a.volume);
    }

    [Fact]
    public void DifferentCardsCloseAndTheTurnPasses()
    {
        Kaishi(60);
        Player.Kado(0).egara = 0;
        Player.Kado(1).egara = 1;
        Player.Kurikku(0);
        Player.Kurikku(1);
        Assert.Equal(("omote0", "omote1"), (Player.Miseru(0), Player.Miseru(1)));
        Player.Koma(30);
        // A mismatch turns both cards back and passes the turn from the player (1) to the opponent
        // (-1).
        Assert.Equal(("ura0", "ura0", -1), (Player.Miseru(0), Player.Miseru(1), M.taan));
    }

    [Fact]
    public void APairCapturesUpToAFaceDownCard()
    {
        Kaishi(60);
        Player.Kado(0).egara = Player.Kado(35).egara = 0;
        Player.Kado(1).joutai = Player.Kado(6).joutai = 2;
        Player.Kado(2).joutai = Player.Kado(18).joutai = 3;
        Player.Kurikku(0);
        Player.Kurikku(35);
        Player.Koma(60);
        Assert.Equal(new[] { 3, 3, 3, 2, 0 }, new[] { 0, 35, 1, 6, 12 }.Select(b => Player.Kado(b).joutai));
        // After a pair, the player keeps the turn and the game is back in state 100.
        Assert.Equal((100, 1), (M.patan, M.taan));
    }

    [Fact]
    public void TheEnemyTakesAPairItHasSeen()
    {
        Kaishi(70);
        Player.Kado(7).egara = Player.Kado(29).egara = 4;
        // With both cards remembered, the opponent's first pick finds card 7, whose pair is known,
        // and its second pick matches card 29 to egara1. Joutai 2 marks an opponent capture.
        M.kioku(7, 4);
        M.kioku(29, 4);
        Player.Koma(200);
        Assert.Equal((2, 2), (Player.Kado(7).joutai, Player.Kado(29).joutai));
    }

    [Fact]
    public void TheLastPairEndsTheGameAndUncoversTheWonPieces()
    {
        Kaishi(60);
        for (int b = 2; b < 36; b++)
            Player.Kado(b).joutai = b < 6 ? 2 : 3;
        Player.Kado(0).egara = Player.Kado(1).egara = 0;
        Player.Kurikku(0);
        Player.Kurikku(1);
        Player.Koma(100);
        // The player ends with cards 6 to 35 plus the last pair, 32 in all, which is more than 18,
        // so ten hearts appear.
        Assert.Equal((300, 10), (M.patan, Player.Of<kierusc>().Count()));
        Player.Koma(200);
        // The hearts, built with tt 180, are gone after 200 more frames.
        Assert.Empty(Player.Of<kierusc>());
        Player.Osu(50);
        Assert.Equal(11, M.patan);
        Player.Osu(40);
        // Card 0 was won for the picture and shows nothing here, while the opponent's card 2 still
        // shows its back.
        Assert.Equal(("", "ura5"), (Player.Miseru(0), Player.Miseru(2)));
    }

    [Fact]
    public void TheGalleryPreviewUncoversEveryPiece()
    {
        Player.Build();
        Player.Koma(60);
        Player.Osu(1);
        Player.Osu(40);
        Player.Osu(41, 2);
        Assert.Equal(("cg2", "ura5"), (M.haikei.sprite.name, Player.Miseru(9)));
        Player.Osu(45);
        // Button 45 turns on the preview, which uncovers card 9 although no game was won.
        Assert.Equal("", Player.Miseru(9));
        Player.Osu(50);
        Assert.Equal(11, M.patan);
    }
}
