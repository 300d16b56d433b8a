using System;
using UnityEngine;
using Xunit;

public class AnimalTests
{
    [Fact]
    public void SpawnPlacesOneOfEachAnimalInItsBand()
    {
        Play.Load();
        Play.Seconds(1f / 30);
        Assert.True(OnlyOne("STAG(Clone)") && Play.AtOneOf(GameObject.Find("STAG(Clone)"), "SPAWN1", "SPAWN2"));
        Assert.True(OnlyOne("BEAR(Clone)") && Play.AtOneOf(GameObject.Find("BEAR(Clone)"), "SPAWN3", "SPAWN4"));
        Assert.True(OnlyOne("BOAR(Clone)") && Play.AtOneOf(GameObject.Find("BOAR(Clone)"), "SPAWN5", "SPAWN6"));
        Assert.True(OnlyOne("FOX(Clone)") && Play.AtOneOf(GameObject.Find("FOX(Clone)"), "SPAWN6"));
    }

    static bool OnlyOne(string name)
    {
        return Array.FindAll(GameObject.FindGameObjectsWithTag("Enemy"), go => go.name == name).Length == 1;
    }
}
