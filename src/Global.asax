<%@ Application Language="C#" Inherits="BigSchool.Global" %>
