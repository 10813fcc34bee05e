using System.Linq;
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands;
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;
using Xunit;

namespace NorvaNix.Tests
{
    public class RearrangeParametersTests
    {
        [Fact]
        public void MoveUpMoveDownAndInsertReorderTheParameters()
        {
            var viewModel = new DragDropListingViewModel(new[] { "A", "B", "C" });
            string Order() => string.Concat(viewModel.FamilyParameters.Select(x => x.Name));
            viewModel.FamilyParameters[1].IsSelected = true;

            new MoveUpCommand(viewModel).Execute(null);
            Assert.Equal("BAC", Order());
            new MoveUpCommand(viewModel).Execute(null);
            Assert.Equal("BAC", Order());
            new MoveDownCommand(viewModel).Execute(null);
            new MoveDownCommand(viewModel).Execute(null);
            Assert.Equal("ACB", Order());
            new MoveDownCommand(viewModel).Execute(null);
            Assert.Equal("ACB", Order());

            viewModel.InsertedListViewItemViewModel = viewModel.FamilyParameters[2];
            viewModel.TargetListViewItemViewModel = viewModel.FamilyParameters[0];
            new ListViewItemInsertedCommand(viewModel).Execute(null);
            Assert.Equal("BAC", Order());
        }

        [Fact]
        public void ApplyAndCancelCloseTheDialog()
        {
            var viewModel = new DragDropListingViewModel(new[] { "A" });
            var closed = 0;
            viewModel.CloseRequested += (s, e) => closed++;

            new ApplyCommand(viewModel).Execute(null);
            Assert.True(viewModel.Applied);
            new CancelCommand(viewModel).Execute(null);
            Assert.False(viewModel.Applied);
            Assert.Equal(2, closed);
        }
    }
}
