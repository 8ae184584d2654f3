<%@ Page Language="C#" Inherits="FCExporter" %>
