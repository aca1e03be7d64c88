/*
 * Shows a modal confirmation before a database is migrated from one Sage database type to another,
 * and cancels the starting-migration event when the user does not confirm. The dialog content is
 * the MigrateDatabaseControl injected in the constructor. ShowWindow fills in its warning text,
 * size and title, then opens it through the shell navigator.
 */
using App.Interfaces;
using Database.ViewLayer.Controls;
using Symfonia.Common.DAL;
using System.Windows;

namespace Database.SQL.Module
{
    public class ShowStartingDatabaseMigrationWindow : IShowStartingDatabaseMigrationWindow
    {
        private IShellNavigator shellNavigator;
        private MigrateDatabaseControl migrateDatabaseControl;

        public ShowStartingDatabaseMigrationWindow(IShellNavigator shellNavigator, MigrateDatabaseControl migrateDatabaseControl)
        {
            this.shellNavigator = shellNavigator;
            this.migrateDatabaseControl = migrateDatabaseControl;
        }

        public void ShowWindow(StartingDatabaseMigrationEventArgs args)
        {
            // The dialog appears only for a database-type-only migration: if a product line
            // migration is needed, or no type migration is, the method returns without showing
            // anything or cancelling.
            if (!args.MigrationParameters.IsProductLineMigrationNeeded && args.MigrationParameters.IsSageDatabaseTypeMigrationNeeded)
            {
                var actualSageDatabaseTypeText = Symfonia.Common.DAL.FDatabase.GetSageDatabaseTypeAsReadableName(args.MigrationParameters.ActualSageDatabaseType);
                var targetSageDatabaseTypeText = Symfonia.Common.DAL.FDatabase.GetSageDatabaseTypeAsReadableName(args.MigrationParameters.TargetSageDatabaseType);

                // In the format string, {0} is the current type name and {1} is the target type
                // name.
                migrateDatabaseControl.ViewModel.WarningText = 
                    string.Format("Otwierana baza danych pochodzi z '{0}'.\nMożliwa jest migracja bazy danych do '{1}'.\nPo migracji nie będzie jednak możliwości otworzenia bazy danych w '{0}'.\nPraca w '{1}' będzie możliwa po rejestracji licencji na zakupione moduły.\n\nCzy chcesz wykonać migrację bazy danych do '{1}'?", actualSageDatabaseTypeText, targetSageDatabaseTypeText);

                this.migrateDatabaseControl.ControlParams.DesiredSize = new Size(600, 330);
                this.migrateDatabaseControl.ControlParams.Title = "Migracja bazy danych";
                
                var result = shellNavigator.ShowDialog(this.migrateDatabaseControl, "Migracja bazy danych", App.Interfaces.Enums.WindowLayoutType.FixedToContent);

                // ShowDialog returns a nullable bool, so both false and null (a dialog closed
                // without a choice) cancel the migration with a message naming both types.
                if (result != true)
                {
                    args.CancelEvent(string.Format("Migracja bazy danych '{0}' do '{1}' została anulowana przez użytkownika.", actualSageDatabaseTypeText, targetSageDatabaseTypeText));
                }
            }
        }
    }
}
