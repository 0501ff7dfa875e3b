<%-- Stand-in for the outside lesson/grades/update service: the SOAP endpoint; its code is LessonService.cs. --%>
<%@ WebService Language="C#" Class="LessonServiceStandIn.LessonService" %>
