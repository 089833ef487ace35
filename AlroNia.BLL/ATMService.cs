/*
 * Reads and updates accounts, currencies and conversion rates, copying database rows into the BLL
 * types Account, Currency and CurrencyRate. Each public method opens its own short-lived
 * AlroNiaDbContext and disposes it before returning, so returned objects are detached copies.
 * Deposit, Withdraw and ConvertCurrency use the passed Account only for its Id (and, in
 * ConvertCurrency, its Currency), and reread the balance from the database before changing it.
 * Withdraw and ConvertCurrency run the balance check through ValidateAccountBalance, which throws
 * on a shortfall. Failures surface as plain Exception objects with a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroNia.BLL
{
    public class ATMService: IATMService
    {
        /// <summary>
        /// Builds the list inside the context's lifetime, so the caller gets materialized objects
        /// after the context is disposed.
        /// </summary>
        public IEnumerable<Currency> GetCurrenciesList()
        {
            var currencyList = new List<Currency>();

            using (var db = new Data.AlroNiaDbContext())
            {
                foreach (var dbCurrency in db.Currencies)
                {
                    currencyList.Add(new Currency
                    {
                        Id = dbCurrency.Id,
                        Name = dbCurrency.Name
                    });
                }
            }

            return currencyList;
        }

        /// <summary>
        /// A new account always starts with a zero balance.
        /// </summary>
        public void CreateAccount(int userId, int currencyId)
        {
            using (var db = new Data.AlroNiaDbContext())
            {
                var dbAccount = new Data.Accounts
                {
                    UserId = userId,
                    CurrencyId = currencyId,
                    CashAmount = 0
                };

                db.Accounts.Add(dbAccount);

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Throws when no account has this id.
        /// </summary>
        public Account GetAccountById(int accountId)
        {
            var account = new Account();

            using (var db = new Data.AlroNiaDbContext())
            {
                var dbAccount = db.Accounts.FirstOrDefault(x => x.Id == accountId);

                if (dbAccount == null)
                {
                    throw new Exception("Account not found.");
                }

                account.Id = dbAccount.Id;
                account.UserId = dbAccount.UserId;
                // The currency is fetched by a second query; FirstOrDefault leaves Currency null
                // if no row matches CurrencyId.
                account.Currency = db.Currencies.Where(x => x.Id == dbAccount.CurrencyId).Select(c => new Currency
                {
                    Id = c.Id,
                    Name = c.Name
                }).FirstOrDefault();
                account.Balance = dbAccount.CashAmount;
            }

            return account;
        }

        /// <summary>
        /// Returns an empty list when the user owns no accounts; each account's currency is looked
        /// up by its own query inside the loop.
        /// </summary>
        public IEnumerable<Account> GetAccountsList(int userId)
        {
            var accounts = new List<Account>();

            using (var db = new Data.AlroNiaDbContext())
            {
                foreach (var dbAccount in db.Accounts.Where(x => x.UserId == userId))
                {
                    accounts.Add(new Account
                    {
                        Id = dbAccount.Id,
                        UserId = dbAccount.UserId,
                        Currency = db.Currencies.Where(x => x.Id == dbAccount.CurrencyId).Select(c => new Currency
                        {
                            Id = c.Id,
                            Name = c.Name
                        }).FirstOrDefault(),
                        Balance = dbAccount.CashAmount
                    });
                }
            }

            return accounts;
        }

        /// <summary>
        /// Only the source-to-destination direction is searched, so a stored A-to-B rate does not
        /// serve a B-to-A request. Both accounts need a non-null Currency. The result reuses the
        /// passed Currency objects rather than rereading them.
        /// </summary>
        public CurrencyRate GetCurrencyRate(Account sourceAccount, Account destinationAccount)
        {
            CurrencyRate result = null;

            using (var db = new Data.AlroNiaDbContext())
            {
                var dbCurrencyRate = db.CurrencyRates.FirstOrDefault(x => x.SourceCurrencyId == sourceAccount.Currency.Id && x.DestinationCurrencyId == destinationAccount.Currency.Id);
                if (dbCurrencyRate == null)
                {
                    throw new Exception("Currency rate not found.");
                }

                result = new CurrencyRate
                {
                    Id = dbCurrencyRate.Id,
                    SourceCurrency = sourceAccount.Currency,
                    DestinationCurrency = destinationAccount.Currency,
                    Rate = dbCurrencyRate.Rate
                };
            }

            return result;
        }

        /// <summary>
        /// The amount is added to the stored row, so the passed account's Balance stays stale. For
        /// example, stored 100 plus 25 saves 125.
        /// </summary>
        public void Deposit(Account account, decimal cashAmount)
        {
            if (account == null)
            {
                throw new Exception("Account not found.");
            }

            // Zero and negative amounts are rejected before any database access.
            if (cashAmount <= 0)
            {
                throw new Exception("Cash amount should be more than zero.");
            }

            using (var db = new Data.AlroNiaDbContext())
            {
                var dbAccount = db.Accounts.FirstOrDefault(x => x.Id == account.Id);
                if (dbAccount == null)
                {
                    throw new Exception("Account not found.");
                }

                dbAccount.CashAmount = dbAccount.CashAmount + cashAmount;

                db.SaveChanges();
            }

        }
        public void Withdraw(Account account, decimal cashAmount)
        {
            if (account == null)
            {
                throw new Exception("Account not found.");
            }

            if (cashAmount <= 0)
            {
                throw new Exception("Cash amount should be more than zero.");
            }

            using (var db = new Data.AlroNiaDbContext())
            {
                var dbAccount = db.Accounts.FirstOrDefault(x => x.Id == account.Id);
                if (dbAccount == null)
                {
                    throw new Exception("Account not found.");
                }

                // A temporary Account carries the current stored balance into the check. Stored 50
                // and a request of 80 throws "Not enough money." and saves nothing; a request of
                // 30 saves 20.
                if (ValidateAccountBalance(new Account { Balance = dbAccount.CashAmount }, cashAmount))
                {
                    dbAccount.CashAmount = dbAccount.CashAmount - cashAmount;

                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Either returns true or throws, so callers treat a normal return as approval. An amount
        /// equal to the balance passes, e.g. 100 against 100.
        /// </summary>
        public bool ValidateAccountBalance(Account account, decimal cashAmount)
        {
            if (account == null)
            {
                throw new Exception("Account not found.");
            }

            if (account.Balance < cashAmount)
            {
                throw new Exception("Not enough money.");
            }

            return true;
        }

        /// <summary>
        /// Moves cashAmount out of the source account and credits its value in the destination
        /// currency to the destination account.
        /// </summary>
        public void ConvertCurrency(Account sourceAccount, Account destinationAccount, decimal cashAmount)
        {
            if (sourceAccount == null)
            {
                throw new Exception("Source account not found.");
            }

            if (destinationAccount == null)
            {
                throw new Exception("Destination account not found.");
            }

            // Accounts in the same currency are rejected, so a rate lookup is never made for one
            // currency to itself.
            if (sourceAccount.Currency.Id == destinationAccount.Currency.Id)
            {
                throw new Exception("Currency accounts should be different.");
            }

            if (cashAmount <= 0)
            {
                throw new Exception("Cash amount should be more than zero.");
            }

            using (var db = new Data.AlroNiaDbContext())
            {
                var dbSourceAccount = db.Accounts.FirstOrDefault(x => x.Id == sourceAccount.Id);

                // The check compares the source's stored balance with cashAmount, both in
                // source-currency units.
                ValidateAccountBalance(new Account { Balance = dbSourceAccount.CashAmount }, cashAmount);

                // GetCurrencyRate opens its own separate context and throws if no rate exists for
                // this direction.
                var currencyRate = GetCurrencyRate(sourceAccount, destinationAccount);

                // For example, 100 at a rate of 0.9 credits 90 to the destination.
                var cashAmountConverted = cashAmount * currencyRate.Rate;

                var dbDestinationAccount = db.Accounts.FirstOrDefault(x => x.Id == destinationAccount.Id);

                // The source is debited the original amount and the destination credited the
                // converted amount; both changes are written together by the single SaveChanges
                // below.
                dbSourceAccount.CashAmount -= cashAmount;
                dbDestinationAccount.CashAmount += cashAmountConverted;

                db.SaveChanges();
            }
        }
    }
}
