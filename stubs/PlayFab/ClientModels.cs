// Stand-in for PlayFab's request and result types.
using System.Collections.Generic;

namespace PlayFab.ClientModels;

public class LoginWithCustomIDRequest { public string CustomId; public bool CreateAccount; }
public class LoginResult { public string PlayFabId; }
public class GetAccountInfoRequest { public string Username; }
public class GetAccountInfoResult { public UserAccountInfo AccountInfo; }
public class UserAccountInfo { public string PlayFabId; }
public class GetTitleDataRequest { }
public class GetTitleDataResult { public Dictionary<string, string> Data; }
public enum UserDataPermission { Private, Public }
public class UserDataRecord { public string Value; }
public class UpdateUserDataRequest { public Dictionary<string, string> Data; public UserDataPermission Permission; }
public class UpdateUserDataResult { }
public class GetUserDataRequest { public string PlayFabId; public List<string> Keys; }
public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
