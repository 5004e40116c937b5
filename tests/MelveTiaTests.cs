/*
 * Checks small helper extensions on their own, with no scene: detailed strings for arrays, a List
 * used as a first-in, first-out queue, string splitting, and look-ups on XML nodes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelveTia;
using Xunit;

public class MelveTiaTests
{
    [Fact]
    public void DetailedStringsOfArrays()
    {
        // Elements are joined with commas inside brackets and no spaces; a null element prints as
        // nothing and a null array as null.
        Assert.Equal("[1,2,3]", new[] { 1, 2, 3 }.ToDetailedString());
        Assert.Equal("[]", new int[0].ToDetailedString());
        Assert.Equal("null", ((int[])null).ToDetailedString());
        Assert.Equal("[a,]", new[] { "a", null }.ToDetailedString());
        Assert.Equal("[]", new string[0].ToDetailedString());
        Assert.Equal("null", ((string[])null).ToDetailedString());
    }

    [Fact]
    public void AListUsedAsAQueueThrowsWhenEmpty()
    {
        // Enqueue adds at the end while Peek and Dequeue work at the front, so 1 comes out before
        // 2; both throw once the list is empty.
        List<int> queue = new List<int>();
        queue.Enqueue(1);
        queue.Enqueue(2);
        Assert.Equal(1, queue.Peek());
        Assert.Equal(1, queue.Dequeue());
        Assert.Equal(2, queue.Dequeue());
        Assert.Throws<InvalidOperationException>(() => queue.Peek());
        Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
    }

    [Fact]
    public void SplitHelpers()
    {
        // SplitWithoutEmpty drops leading, trailing and doubled separators; the string-separator
        // Split keeps the empty piece between two separators; a count of 2 stops after the first
        // cut, leaving b:c whole.
        Assert.Equal(new[] { "a", "b" }, StringExtensions.SplitWithoutEmpty(",a,,b,", ','));
        Assert.Equal(new[] { "a", "", "b" }, StringExtensions.Split("a::::b", "::"));
        Assert.Equal(new[] { "a", "b:c" }, StringExtensions.Split("a:b:c", ':', 2));
    }

    [Fact]
    public void XmlLookUpsGiveNullOrNothingWhenMissing()
    {
        XmlDocument document = new XmlDocument();
        // Attribute names match case-sensitively, missing attributes and children give null, and
        // GetChildsWithName does not count the prefixed x:car as car.
        document.LoadXml("<level name=\"Bus1\"><car/><stop time=\"5\"/><stop/><x:car xmlns:x=\"urn:x\"/></level>");
        XmlNode level = document.DocumentElement;
        Assert.True(level.HasAttribute("name"));
        Assert.False(level.HasAttribute("Name"));
        Assert.Equal("Bus1", level.GetAttribute("name"));
        Assert.Null(level.GetAttribute("time"));
        Assert.Equal("5", level.GetChild("stop").GetAttribute("time"));
        Assert.Null(level.GetChild("bus"));
        Assert.Equal(2, level.GetChildsWithName("stop").Count);
        Assert.Single(level.GetChildsWithName("car"));
        Assert.Empty(level.GetChildsWithName("bus"));
    }
}
