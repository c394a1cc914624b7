/*
 * Tests the ordering and equality of SearchOptionGroup and SearchOptionItem, the change
 * notification on Keyword, and the default groups read from resources.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Addin.UI.ViewModel;
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class SearchOptionTests
    {
        [Fact]
        public void GroupsSortByOrderAndEqualIgnoringCase()
        {
            var recent = new SearchOptionGroup("Recent", 2);
            var groups = new List<SearchOptionGroup> { new SearchOptionGroup("Property", 3), recent, new SearchOptionGroup("Basic", 1) };
            // List.Sort uses the groups' own comparison, which orders by Order: 3, 2, 1 becomes 1,
            // 2, 3.
            groups.Sort();

            Assert.Equal(new[] { 1, 2, 3 }, groups.Select(g => g.Order));
            // Equality ignores case in the name ("Recent" equals "RECENT") but not the order: the
            // same name with order 3 differs.
            Assert.Equal(recent, new SearchOptionGroup("RECENT", 2));
            Assert.NotEqual(recent, new SearchOptionGroup("Recent", 3));
        }

        [Fact]
        public void ItemsSortByNameIgnoringCaseAndShowTheirKeyword()
        {
            var items = new List<SearchOptionItem>
            {
                new SearchOptionItem("title", "Title", "title:", null),
                new SearchOptionItem("Author", "Author", "author:", null),
                new SearchOptionItem("Comment", "Comment", "comment:", null),
            };
            // Items sort by display name ignoring case, so lowercase "title" still comes after
            // "Comment".
            items.Sort();

            Assert.Equal(new[] { "Author", "Comment", "title" }, items.Select(i => i.DisplayName));
            // ToString returns the item's keyword, not its display name.
            Assert.Equal("author:", items[0].ToString());
        }

        [Fact]
        public void KeywordChangeIsRaised()
        {
            var item = new SearchOptionItem("Title", "Title", "title:", null);
            var raised = new List<string>();
            item.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Assigning the value the item already holds raises nothing, so only the change to
            // "name:" is recorded.
            item.Keyword = "title:";
            item.Keyword = "name:";

            Assert.Equal(new[] { "Keyword" }, raised);
        }

        [Fact]
        public void DefaultGroupsComeFromTheResources()
        {
            // The groups are indexed by their resource names, with orders 1, 2 and 3 and no
            // others.
            var groups = SearchOptionGroupCollection.DefaultGroups;

            Assert.Equal(1, groups["Search All Properties"].Order);
            Assert.Equal(2, groups["Recent Search"].Order);
            Assert.Equal(3, groups["Search By Property"].Order);
            Assert.Equal(3, groups.Count);
        }
    }
}
