<%@ Page language="c#" CodeBehind="PinLogin.aspx.cs" Inherits="AbacusAuth.PinLogin" EnableEventValidation="false" EnableViewStateMac="true" viewStateEncryptionMode="Never" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
	<head>
		<title>PIN Login</title>
		<link rel="stylesheet" href="Application.css" type="text/css" />
		<link rel="icon" type="image/vnd.microsoft.icon" href="favicon.ico" />
		<link rel="shortcut icon" type="image/vnd.microsoft.icon" href="favicon.ico" />
		<meta http-equiv="cache-control" content="no-cache, no-store, must-revalidate" />
		<script type="text/javascript" src="script/footer.js"></script>
		<script type="text/javascript" src="script/background_image.js"></script>
		<script type="text/javascript" src="script/general_helpers.js"></script>
		<script type="text/javascript" src="script/iframe.js"></script>
		<script type="text/javascript">
			function init()
			{
				self.name = "pin";        

				var page_width = 1024;
				
				if (window.innerWidth)
				{						
					page_width = window.innerWidth;
				}
				else if (document.body && document.body.offsetWidth)
				{	
					page_width = document.body.offsetWidth;
				}
					
				if(document.getElementById)
		        {
			        var obj_logo = document.getElementById('logo');
			        if (page_width > 800)
			        {
				        if (obj_logo)
					        obj_logo.style.visibility = 'visible';
		
				        check_image();
				        PositionFooter();
			        }
			        else
			        {
				        if (obj_logo)
					        obj_logo.style.visibility = 'hidden';
			        }
		        }        
			}

			function check_fields()
			{
				
				if (document.pinloginform.user_pin.value.length == 0)
				{
					Set_Next_Field('not_found_msg',false);
				    return false;
				}
				else
				{
					return true;
				}
			}
			
			function keyboard_on_change()
			{
				check_fields();
				
				var intIndex = document.pinloginform.keyboard_text.value.length - 1;
				if(intIndex >0)
				{
					var cha = document.pinloginform.keyboard_text.value.charAt(intIndex);
					if(PIN_ALLOWED_CHARS_STR.indexOf(cha) == -1)
					{
						document.pinloginform.keyboard_text.value = document.pinloginform.keyboard_text.value.substring(0,intIndex);			
					}
				}
			
			}
			
			function Validate_PIN()
			{
				document.pinloginform.keyboard_text.value = document.pinloginform.user_pin.value;
				document.pinloginform.submit();
			}
			
			function input_focus()
			{
				document.pinloginform.user_pin.focus();
			}
			
			function onload()
			{
				init();
				input_focus();
				setInterval("keyboard_on_change();", 30);
			}
		</script>
		<style>
			.td_device_face
			{
				border:1px solid #000000;
				left:13px;
			}			
			#button
			{
			    width:250px;
			}
		</style>
	</head>	
	<body class="scroll_body"  ondragstart='return false'  ondrop='return false' style="text-align:center;" onresize="init()" onload="onload()">			
		<div class="full_width" style="position:absolute;text-align:center;">
			<table border="0" cellpadding="0" cellspacing="0" width="100%">
			<tr style="padding:0px;margin:0px;">
			<td align="left" valign="top" style="width:215px;height:100px;padding:0px;margin:0px;">
				<img src="Images/template_device_screen_system_serial_number_01.gif" alt="" style="border: none" id="logo"/>
			</td>		    
			<td width="100%">
			    
			</td>
			</tr>
			</table>
		</div>
		<div class="full_width" style="position:absolute;text-align:center;">	
			<div align="center">
			    <table border="0" cellpadding="0" cellspacing="0">
			    <tr>
			    <td align="center" valign="top" class="td_device_face">
				    <div class="sam_headinger2" style="margin-top:7px;margin-bottom:30px;text-align:center;">
						Authentication
				    </div>			    
				    <div class="device_face_blurb_main" id="pin_form">	
					    <img src="images/btr.png" alt="" style="border: none" id="btr"/>
					    <form name="pinloginform" id="pinloginform" action="pinlogin.aspx" method="post" autocomplete="off">
						    <input type="password" name="user_pin" onkeyup="Validate_PIN();" autocomplete="off" />
						    <input type="hidden" name="keyboard_text" />
						    <input type="hidden" name="deviceserial" id="deviceserial" value="<%=HttpUtility.HtmlAttributeEncode(strDeviceSerial)%>" />
						    <input type="hidden" name="user_name" id="user_name" value="" />
						    </form>
						</div>
						<div class="small_alert_message sam_below_field" id="not_found_msg" style="visibility:<% if (bLoginSuccess) { %>hidden<% } else {%>visible<%}%>">
							Invalid credentials
						</div>						
			    </td>			    
			    </tr>
			    </table>
			</div>
		</div>
		<div id="footer"></div>
	</body>
</html>
