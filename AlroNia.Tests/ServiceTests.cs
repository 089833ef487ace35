/*
 * Runs xUnit tests of the user and ATM services against the database the fixture builds once for
 * this class. The tests rely on seeded users, the currencies USD, EUR and UAH, and a USD to EUR
 * rate. Data is not reset between tests, so each test creates its own accounts and asserts on
 * those or on relative counts.
 */
using System;
using System.Linq;
using AlroNia.BLL;
using Xunit;

namespace AlroNia.Tests
{
    public class ServiceTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own service while
        /// the database stays shared.
        /// </summary>
        private readonly ATMService atmService = new ATMService();

        /// <summary>
        /// Creates an account and finds it as the highest Id in the user's list. It deposits only a
        /// positive amount, because Deposit rejects zero, and returns the account reloaded so
        /// Balance includes the deposit.
        /// </summary>
        private Account OpenAccount(int userId, int currencyId, decimal cashAmount)
        {
            atmService.CreateAccount(userId, currencyId);
            var account = atmService.GetAccountsList(userId).OrderBy(x => x.Id).Last();

            if (cashAmount > 0)
            {
                atmService.Deposit(account, cashAmount);
            }

            return atmService.GetAccountById(account.Id);
        }

        [Fact]
        public void SignIn()
        {
            // Relies on seeded user 2 with login 2222 and PIN 4321; a wrong PIN must throw a plain
            // Exception with this exact message.
            var user = new UserService().GetUserByLoginAndPIN(2222, 4321);

            Assert.Equal(2, user.Id);
            Assert.Equal(2222, user.Login);
            Assert.Equal(4321, user.PIN);
            Assert.Equal("Wrong credentials.", Assert.Throws<Exception>(() => new UserService().GetUserByLoginAndPIN(2222, 1234)).Message);
        }

        [Fact]
        public void CurrenciesList()
        {
            var currencies = atmService.GetCurrenciesList().Select(x => $"{x.Id} {x.Name}");

            Assert.Equal(new[] { "1 USD", "2 EUR", "3 UAH" }, currencies);
        }

        [Fact]
        public void CreateAccount()
        {
            // Counting before and after keeps the check valid when other tests have already added
            // accounts for user 1.
            var count = atmService.GetAccountsList(1).Count();

            atmService.CreateAccount(1, 3);

            var accounts = atmService.GetAccountsList(1).OrderBy(x => x.Id).ToList();
            Assert.Equal(count + 1, accounts.Count);
            Assert.Equal("UAH", accounts.Last().Currency.Name);
            Assert.Equal(0, accounts.Last().Balance);
        }

        [Fact]
        public void GetAccountById()
        {
            var account = OpenAccount(2, 2, 15);

            Assert.Equal(2, account.UserId);
            Assert.Equal(2, account.Currency.Id);
            Assert.Equal("EUR", account.Currency.Name);
            Assert.Equal(15, account.Balance);
            Assert.Equal("Account not found.", Assert.Throws<Exception>(() => atmService.GetAccountById(-1)).Message);
        }

        [Fact]
        public void AccountsList()
        {
            var account = OpenAccount(2, 1, 0);
            var otherAccount = OpenAccount(1, 1, 0);

            var accounts = atmService.GetAccountsList(2).ToList();

            Assert.Contains(accounts, x => x.Id == account.Id);
            // Both accounts exist, so the list for user 2 must hold only its own accounts and not
            // user 1's.
            Assert.All(accounts, x => Assert.Equal(2, x.UserId));
            Assert.DoesNotContain(accounts, x => x.Id == otherAccount.Id);
        }

        [Fact]
        public void CurrencyRate()
        {
            var usdAccount = OpenAccount(1, 1, 0);
            var eurAccount = OpenAccount(1, 2, 0);
            var uahAccount = OpenAccount(1, 3, 0);

            var currencyRate = atmService.GetCurrencyRate(usdAccount, eurAccount);

            // The seeded USD to EUR rate is 0.5; no UAH to EUR rate exists, so that lookup must
            // throw.
            Assert.Equal(0.5m, currencyRate.Rate);
            Assert.Equal("USD", currencyRate.SourceCurrency.Name);
            Assert.Equal("EUR", currencyRate.DestinationCurrency.Name);
            Assert.Equal("Currency rate not found.", Assert.Throws<Exception>(() => atmService.GetCurrencyRate(uahAccount, eurAccount)).Message);
        }

        [Fact]
        public void Deposit()
        {
            var account = OpenAccount(1, 1, 0);

            atmService.Deposit(account, 20.5m);
            atmService.Deposit(account, 10);

            // 20.5 + 10 = 30.5; zero is rejected, and an account object with an unknown Id fails
            // lookup.
            Assert.Equal(30.5m, atmService.GetAccountById(account.Id).Balance);
            Assert.Equal("Cash amount should be more than zero.", Assert.Throws<Exception>(() => atmService.Deposit(account, 0)).Message);
            Assert.Equal("Account not found.", Assert.Throws<Exception>(() => atmService.Deposit(new Account { Id = -1 }, 10)).Message);
        }

        [Fact]
        public void Withdraw()
        {
            var account = OpenAccount(1, 1, 100);

            atmService.Withdraw(account, 30);
            // After 100 - 30 = 70, withdrawing 70.5 exceeds the balance and must leave 70
            // unchanged.
            Assert.Equal("Not enough money.", Assert.Throws<Exception>(() => atmService.Withdraw(account, 70.5m)).Message);
            account = atmService.GetAccountById(account.Id);

            Assert.Equal(70, account.Balance);
            // A negative amount is rejected with the same message as zero.
            Assert.Equal("Cash amount should be more than zero.", Assert.Throws<Exception>(() => atmService.Withdraw(account, -1)).Message);
        }

        [Fact]
        public void ConvertCurrency()
        {
            var usdAccount = OpenAccount(1, 1, 100);
            var eurAccount = OpenAccount(1, 2, 10);
            var uahAccount = OpenAccount(1, 3, 10);

            // Converting 40 USD at 0.5 gives 20 EUR, so USD goes from 100 to 60 and EUR from 10 to
            // 30. Converting 60.5 then exceeds the remaining 60 and must change nothing.
            atmService.ConvertCurrency(usdAccount, eurAccount, 40);
            Assert.Equal("Not enough money.", Assert.Throws<Exception>(() => atmService.ConvertCurrency(usdAccount, eurAccount, 60.5m)).Message);

            Assert.Equal(60, atmService.GetAccountById(usdAccount.Id).Balance);
            Assert.Equal(30, atmService.GetAccountById(eurAccount.Id).Balance);
            // Error cases: the same account on both sides, a pair with no rate (the UAH balance
            // must stay 10), and null on either side.
            Assert.Equal("Currency accounts should be different.", Assert.Throws<Exception>(() => atmService.ConvertCurrency(usdAccount, usdAccount, 10)).Message);
            Assert.Equal("Currency rate not found.", Assert.Throws<Exception>(() => atmService.ConvertCurrency(uahAccount, eurAccount, 10)).Message);
            Assert.Equal(10, atmService.GetAccountById(uahAccount.Id).Balance);
            Assert.Equal("Source account not found.", Assert.Throws<Exception>(() => atmService.ConvertCurrency(null, eurAccount, 10)).Message);
            Assert.Equal("Destination account not found.", Assert.Throws<Exception>(() => atmService.ConvertCurrency(usdAccount, null, 10)).Message);
        }
    }
}
