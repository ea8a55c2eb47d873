<%@ Page Language="C#" Inherits="Base_FileUpload_showImage" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:HyperLink ID="HyperLink1" runat="server">Previous</asp:HyperLink>
        <asp:HyperLink ID="HyperLink2" runat="server">Next</asp:HyperLink>
        <br />
        <asp:Image ID="Image1" runat="server" />
    </form>
</body>
</html>
