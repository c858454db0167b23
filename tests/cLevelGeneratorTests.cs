using System.IO;
using UnityEngine;
using Xunit;

public class cLevelGeneratorTests : cGameTest
{
    [Fact]
    public void aGeneratedLevelHasTheLengthAndNoSlopePastTheAngle()
    {
        cHost.loadScene("GenerateLevel");
        cHost.frame();
        cLevelGenerator level = find<cLevelGenerator>("Level");
        cDifficulty difficulty = level.m_difficulties[0];
        // Length is measured between the level's start and end x, so a longer track passes and
        // only a shorter one fails.
        Assert.True(level.getEndX() - level.getStartX() >= difficulty.levelLength);
        Vector2[] points = find<EdgeCollider2D>("Level/Ground").points;
        for (int i = 1; i < points.Length; i++)
        {
            float angle = Mathf.Atan2(points[i].y - points[i - 1].y, points[i].x - points[i - 1].x) * Mathf.Rad2Deg;
            // The slope is taken from the collider's own points, and the margin of 0.01 degree
            // lets a segment at exactly the limit pass despite float rounding.
            Assert.InRange(angle, -difficulty.ang - 0.01f, difficulty.ang + 0.01f);
        }
    }

    [Fact]
    public void aTrackSavedWithIComesBackInTheNextRaceOfThatLevel()
    {
        cBikeGlobal.m_currentLevel = 3;
        cHost.loadScene("GenerateLevel");
        cHost.frame();
        press(KeyCode.I);
        // The file name carries the level as two digits, so level 3 writes level03.xml.
        Assert.True(File.Exists(cHost.m_dataPath + "/level03.xml"));
        Vector2[] saved = find<EdgeCollider2D>("Level/Ground").points;
        cHost.loadScene("GenerateLevel");
        cHost.frame();
        // Equal compares the arrays point by point, so the second load must rebuild this same
        // track and not a different one.
        Assert.Equal(saved, find<EdgeCollider2D>("Level/Ground").points);
    }

    [Fact]
    public void decorationsLieAlongTheTrackAndWeightZeroIsNeverPicked()
    {
        cHost.loadScene("GenerateLevel");
        cDecorationsPack pack = find<cLevelGenerator>("Level").m_decorations[0];
        cDecoration never = new cDecoration();
        never.m_prefab = cHost.makeAsset(new GameObject("Never"));
        never.m_weight = 0;
        // The pack is changed after the load but before the first frame, so the decorations are
        // placed with the zero-weight entry already in the list.
        pack.m_decor = new cDecoration[] { pack.m_decor[0], pack.m_decor[1], never };
        cHost.frame();
        int count = 0;
        foreach (Transform t in cHost.find("Level").transform.m_children)
        {
            if (t.gameObject.name == "Ground")
                continue;
            count++;
            Assert.NotEqual("Never(Clone)", t.gameObject.name);
            Assert.Equal(pack.m_zOrder, t.position.z);
            Assert.InRange(t.localScale.x, 0.8f, 1.2f);
            // A ray cast down from one unit above each decoration must meet the ground at the
            // decoration's own height, to three decimals.
            Assert.Equal(Physics2D.Raycast(new Vector2(t.position.x, t.position.y + 1), new Vector2(0, -1)).point.y, t.position.y, 3);
        }
        Assert.True(count > 1000);
    }
}
