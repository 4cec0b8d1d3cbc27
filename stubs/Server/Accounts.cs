// Stand-in for the game's server: accounts, kept in memory while it runs (register, log in,
// the currency push).
using System.Collections;
using System.Collections.Generic;

public partial class Account
{
    public int Uid;
    public string Email, Nick, Pass, Token;
    public int Country;
    public int Cash = ServerState.StartCash, Tokens = ServerState.StartTokens;
    /// <summary>Avatar looks ("model_skin_variation") the account owns, and the selected one.</summary>
    public HashSet<string> Owned = new HashSet<string> { ServerState.StarterAvatar };
    public string Selected = ServerState.StarterAvatar;
}

public partial class ServerState
{
    public const int StartCash = 1000, StartTokens = 50;
    public const string StarterAvatar = "gangsta_black_1";

    /// <summary>Accounts by email.</summary>
    public Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
}

public partial class GameServer
{
    partial void AddAccountKeys()
    {
        _keys["Register"] = Register;
        _keys["Login"] = Login;
        State.Texts["RegisterErrorEmptyField"] = "Fill in the nick, the email and the password";
        State.Texts["RegisterErrorEmailUsed"] = "This email is already registered";
        State.Texts["LoginErrorWrongEmailOrPassword"] = "Wrong email or password";
    }

    /// <summary>Register [nick, email, password, country id] -> Register [true, token] or [false, key].</summary>
    void Register(Session s, ArrayList p)
    {
        string nick = (string)p[0], email = (string)p[1], pass = (string)p[2];
        if (string.IsNullOrEmpty(nick) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(pass))
        {
            s.Send("Register", false, "RegisterErrorEmptyField");
            return;
        }
        if (State.Accounts.ContainsKey(email))
        {
            s.Send("Register", false, "RegisterErrorEmailUsed");
            return;
        }
        var account = new Account { Uid = State.Accounts.Count + 1, Email = email, Nick = nick, Pass = pass, Country = (int)p[3], Token = NewToken() };
        State.Accounts[email] = account;
        s.Send("Register", true, account.Token);
    }

    /// <summary>
    /// Login [email, password] -> Login [true, uid, token, nick, selected avatar], then Currency;
    /// or Login [false, key].
    /// </summary>
    void Login(Session s, ArrayList p)
    {
        if (!State.Accounts.TryGetValue((string)p[0], out Account account) || account.Pass != (string)p[1])
        {
            s.Send("Login", false, "LoginErrorWrongEmailOrPassword");
            return;
        }
        account.Token = NewToken();
        s.Account = account;
        s.Send("Login", true, account.Uid, account.Token, account.Nick, account.Selected);
        SendCurrency(s);
    }

    /// <summary>Currency [cash, tokens] of the session's account.</summary>
    public void SendCurrency(Session s)
    {
        s.Send("Currency", s.Account.Cash, s.Account.Tokens);
    }

    static string NewToken() => System.Guid.NewGuid().ToString("N");
}
