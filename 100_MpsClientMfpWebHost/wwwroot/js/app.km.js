// The panel app for km devices: the common app.
document.write('<script src="js/app.js?v=' + window.clientState.ApplicationVersion + '"><\/script>');
