<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="AbacusAuth._Default" %>

<html>
<body>
		<form class="torvalix_login" title="Abacus Login" action="Default.aspx" method="post">
		<% if (_isUserMode) { %>
			<fieldset title="Please enter username/password.">
				<input name="id_username" title="Login Name" value="" format="text" />
				<input name="id_password" title="Password" value="" format="text" />
			</fieldset>
		<% } else { %>
		    <fieldset title="Please enter PIN credentials.">
				<input name="id_pin" title="Pin" value="" format="text" />
			</fieldset>
		<% } %>

			<input id="id_ok" value="Login" />
			<input name="option" type="hidden" value="validate"/>
		</form>
	</body>
</html>
