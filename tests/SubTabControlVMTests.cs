/*
 * Checks SubTabControlVM in two ways: its click command reports the tab title to the callback, and
 * setting the title or the selection raises PropertyChanged with that property's name.
 */
using System.Collections.Generic;
using PelroMex.ViewModels;
using Xunit;

namespace Tests
{
    public class SubTabControlVMTests
    {
        [Fact]
        public void ClickCommandReportsTheTitle()
        {
            var reported = new List<string>();
            var model = new SubTabControlVM("Colour", false, reported.Add);

            // The command parameter is null, so the reported text can only come from the model's
            // own title.
            model.SubTabClickCommand.Execute(null);

            Assert.Equal(new[] { "Colour" }, reported);
        }

        [Fact]
        public void TitleAndSelectionRaiseTheirPropertyNames()
        {
            var raised = new List<string>();
            // The callback is null because this test never executes the click command.
            var model = new SubTabControlVM("Colour", false, null);
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            model.SubTabTitle = "Gamma";
            model.IsSelected = true;

            Assert.Equal(new[] { "SubTabTitle", "IsSelected" }, raised);
        }
    }
}
