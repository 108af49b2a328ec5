<%@ WebService Language="C#" Class="Utilities.GetUserInfoFromAD" %>
