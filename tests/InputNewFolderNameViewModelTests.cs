/*
 * Tests InputNewFolderNameViewModel: each listed character, including $, newline and tab, makes
 * HasValidFolderName false; a plain name containing a space passes; and the receive command stays
 * disabled until a name is entered.
 */
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.ViewModel;
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class InputNewFolderNameViewModelTests
    {
        [Theory]
        [InlineData("a\\b")]
        [InlineData("a/b")]
        [InlineData("a:b")]
        [InlineData("a*b")]
        [InlineData("a?b")]
        [InlineData("a\"b")]
        [InlineData("a<b")]
        [InlineData("a>b")]
        [InlineData("a|b")]
        [InlineData("a$b")]
        [InlineData("a\nb")]
        [InlineData("a\tb")]
        public void SpecialCharactersAreRefused(string name)
        {
            // Each case puts the character between two letters, so that character alone decides
            // the result.
            Assert.False(new InputNewFolderNameViewModel { NewFolderName = name }.HasValidFolderName());
        }

        [Fact]
        public void PlainNameIsAccepted()
        {
            Assert.True(new InputNewFolderNameViewModel { NewFolderName = "My Folder" }.HasValidFolderName());
        }

        [Fact]
        public void NoNameYetLeavesTheCommandDisabled()
        {
            // A parent is set here, so only the missing name can keep the command disabled.
            var viewModel = new InputNewFolderNameViewModel { ParentFolder = new ContainerNode("/root", "root", null) };
            Assert.False(viewModel.ReceiveNewFolderCommand.CanExecute(null));

            viewModel.NewFolderName = "My Folder";
            Assert.True(viewModel.ReceiveNewFolderCommand.CanExecute(null));
        }
    }
}
