/*
 * Runs a command-line walk-through of the ATM services. It signs in with a login and PIN from the
 * arguments, opens accounts in currencies 1 and 2, deposits and withdraws cash, converts half the
 * remaining balance, and prints every account. Any exception is printed and gives exit code 1.
 */
using System;
using System.Linq;
using AlroNia.BLL;

namespace AlroNia.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                // Arguments are login, PIN and cash amount; a missing or non-numeric one throws
                // and ends in the catch below.
                var user = new UserService().GetUserByLoginAndPIN(int.Parse(args[0]), int.Parse(args[1]));
                var cashAmount = decimal.Parse(args[2]);
                var atmService = new ATMService();

                foreach (var currency in atmService.GetCurrenciesList())
                {
                    Console.WriteLine($"Currency {currency.Id}: {currency.Name}");
                }

                atmService.CreateAccount(user.Id, 1);
                // The account just created is taken as the one with the highest Id.
                var sourceAccount = atmService.GetAccountsList(user.Id).OrderBy(x => x.Id).Last();
                atmService.CreateAccount(user.Id, 2);
                var destinationAccount = atmService.GetAccountsList(user.Id).OrderBy(x => x.Id).Last();

                atmService.Deposit(sourceAccount, cashAmount);
                // Reloaded so the next step works from the stored balance.
                sourceAccount = atmService.GetAccountById(sourceAccount.Id);
                atmService.Withdraw(sourceAccount, cashAmount / 4);
                sourceAccount = atmService.GetAccountById(sourceAccount.Id);

                var currencyRate = atmService.GetCurrencyRate(sourceAccount, destinationAccount);
                Console.WriteLine($"Rate {currencyRate.SourceCurrency.Name} -> {currencyRate.DestinationCurrency.Name}: {currencyRate.Rate}");
                // Example: with a cash amount of 100, 25 is withdrawn, leaving 75, and 37.5 is
                // converted.
                atmService.ConvertCurrency(sourceAccount, destinationAccount, sourceAccount.Balance / 2);

                foreach (var account in atmService.GetAccountsList(user.Id))
                {
                    Console.WriteLine($"Account {account.Id}: {account.Balance} {account.Currency.Name}");
                }

                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
