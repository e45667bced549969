using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scroll lists (CreateScrollList and its subclasses), driven as the player clicks them.
public class ListsTests
{
    static List<string[]> shares()
    {
        // type, name, value, count, available.max, multiplier (as the save data holds them)
        return new List<string[]>
        {
            new[] { "sh", "Alpha", "2", "10", "5.100", "3.1" },
            new[] { "cr", "Loan", "1000", "2", "5", "1990.1.1" },
            new[] { "sh", "Beta", "4", "20", "8.100", "1.1" },
        };
    }

    [Fact]
    public void AShareListAddsRowsWiresTheirButtonsHighlightsOneAndClears()
    {
        Commands.boot();
        Transform kParent = new GameObject("Shares").transform;
        List<string> asClicked = new List<string>();
        ShareScrollList kList = new ShareScrollList(new List<FinancialItem>(), kParent, s => asClicked.Add(s));

        kList.add(s => asClicked.Add(s), shares());
        ShareListButton[] akRows = kParent.GetComponentsInChildren<ShareListButton>();
        Assert.Equal(new[] { "Alpha", "Beta" }, akRows.Select(k => k.m_kName.text));

        akRows[1].m_kButton.OnPointerClick(null);
        akRows[0].m_kButton.OnPointerClick(null);
        Assert.Equal(new[] { "Beta", "Alpha" }, asClicked);

        kList.setActive("Beta");
        Assert.Null(akRows[0].m_kImage.overrideSprite);
        Assert.NotNull(akRows[1].m_kImage.overrideSprite);

        kList.clear();
        Assert.Equal(0, kParent.childCount);
        kList.add(s => asClicked.Add(s), shares());
        Assert.Equal(2, kParent.childCount);
        kList.setActive("Alpha");
        Assert.NotNull(kParent.GetComponentsInChildren<ShareListButton>()[0].m_kImage.overrideSprite);
    }

    [Fact]
    public void AListThatKeepsTheDefaultAddLabelsAndWiresItsRowsAndRemovesThemByName()
    {
        Commands.boot();
        Transform kParent = new GameObject("Employees").transform;
        List<string> asClicked = new List<string>();
        EmployeeScrollList kList = new EmployeeScrollList(new List<Employee>(), kParent, n => { });

        kList.add(s => asClicked.Add(s), "Ann", "Bob", "Cem");
        ListButton[] akRows = kParent.GetComponentsInChildren<ListButton>();
        Assert.Equal(new[] { "Ann", "Bob", "Cem" }, akRows.Select(k => k.m_kNameLabel.text));
        akRows[1].m_kButton.OnPointerClick(null);
        Assert.Equal(new[] { "Bob" }, asClicked);

        kList.highlightRow(1);
        Assert.Equal("developer_menu_stripe_highlighted", akRows[1].m_kImage.sprite.name);

        kList.remove("Ann");
        Assert.Equal(2, kList.count());
        Assert.Equal(new[] { "Bob", "Cem" }, kParent.GetComponentsInChildren<ListButton>().Select(k => k.m_kNameLabel.text));
    }
}
