/*
 * Lists currencies and a user's accounts, opens an account, and looks up a conversion rate. Also
 * changes balances by deposit, withdrawal, or conversion between accounts of different currencies.
 * Failed operations are reported as thrown exceptions.
 */
using System.Collections.Generic;

namespace AlroNia.BLL
{
    public interface IATMService
    {
        IEnumerable<Currency> GetCurrenciesList();

        void CreateAccount(int userId, int currencyId);

        Account GetAccountById(int accountId);

        IEnumerable<Account> GetAccountsList(int userId);

        CurrencyRate GetCurrencyRate(Account sourceAccount, Account destinationAccount);

        void Deposit(Account account, decimal cashAmount);

        void Withdraw(Account account, decimal cashAmount);

        bool ValidateAccountBalance(Account account, decimal cashAmount);

        void ConvertCurrency(Account sourceAccount, Account destinationAccount, decimal cashAmount);
    }
}
