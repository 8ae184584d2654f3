<%@ Application Language="C#" Inherits="Center.Global" %>
