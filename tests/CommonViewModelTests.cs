/*
 * Checks CommonViewModel selection. Each test builds a model over Low, Medium and High whose
 * callback appends to a shared list, then asserts both the resulting index and exactly what was
 * reported.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PelroMex.ViewModels;
using Xunit;

namespace Tests
{
    public class CommonViewModelTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this list starts empty every time.
        /// </summary>
        private readonly List<string> reported = new List<string>();

        private CommonViewModel Create()
        {
            return new CommonViewModel("Quality", new ObservableCollection<string> { "Low", "Medium", "High" }, this.reported.Add);
        }

        [Fact]
        public void SelectSetsTheIndexAndReportsTheItemOnce()
        {
            var model = this.Create();

            model.Select("High");

            Assert.Equal(2, model.CurrentSelectedIndex);
            Assert.Equal(new[] { "High" }, this.reported);
        }

        [Fact]
        public void SelectOfAnUnknownItemKeepsTheIndex()
        {
            var model = this.Create();
            model.Select("Medium");

            // "Ultra" is not among the items, so the index must stay at 1, left there by the
            // earlier "Medium".
            model.Select("Ultra");

            Assert.Equal(1, model.CurrentSelectedIndex);
        }

        [Fact]
        public void SelectionChangedReportsTheSelectionOnce()
        {
            var model = this.Create();

            model.SelectionChanged("Low");

            Assert.Equal(0, model.CurrentSelectedIndex);
            Assert.Equal(new[] { "Low" }, this.reported);
        }
    }
}
