/*
 * Checks that PluginHelpViewModel raises PropertyChanged only when a value actually changes.
 */
using System;
using System.Collections.Generic;
using ProfileEditorDLL.ViewModels;
using Xunit;

namespace Tests
{
    public class PluginHelpViewModelTests
    {
        [Fact]
        public void ChangedValuesRaiseTheirNamesAndEqualValuesRaiseNothing()
        {
            var raised = new List<string>();
            var model = new PluginHelpViewModel(new Uri("file:///help/index.html"), "Help");
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            model.Title = "Help";
            // Uri equality compares values, so a new Uri with the same address counts as unchanged
            // and raises nothing.
            model.CurrentUri = new Uri("file:///help/index.html");
            Assert.Empty(raised);

            model.Title = "Plug-in help";
            model.CurrentUri = new Uri("file:///help/other.html");
            // Names appear in the order the properties were assigned.
            Assert.Equal(new[] { "Title", "CurrentUri" }, raised);
        }
    }
}
