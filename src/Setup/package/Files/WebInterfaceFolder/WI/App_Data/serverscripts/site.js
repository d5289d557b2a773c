// The site's page scripts, served by javascript.aspx: launching through the hidden launch frame,
// reconnecting, the launches that wait while a desktop starts, the restart question, the feedback
// area and the session-timeout warning, the tree view, the embedded client's start and the logon
// form.
var lastActivity = new Date().getTime();
var pageLoadTime = lastActivity;
var lightboxText;
var sessionTimeout;

// A resource's link: its launcher page, loaded in the page's hidden launch frame (the launcher
// then asks for the launch file), or in the window when the page has no frame.
function launch(link) {
	var frame = document.getElementById("launchFrame");
	if (frame) {
		frame.src = link.href;
	} else {
		location.href = link.href;
	}
}

function autolaunch(url) {
	launch({ href: url });
}

// An embedded launch (appembed.aspx) in a window of its own, of the client's size.
function appEmbed(url, width, height) {
	return window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes");
}

function addTimeToURL(url, name, time) {
	return url + (url.indexOf("?") < 0 ? "?" : "&") + name + "=" + time;
}

function addCurrentTimeToURL(url, name) {
	return addTimeToURL(url, name, new Date().getTime());
}

function addPageLoadTimeToURL(url, name) {
	return addTimeToURL(url, name, pageLoadTime);
}

function addCurrentTimeToHref(link, href, name) {
	link.href = addCurrentTimeToURL(href.replace(/&amp;/g, "&"), name);
}

// Loads the URL, with the current time added, in the window (a session's frame of reconnect.aspx).
function addCurrentTimeToWindowLocation(win, url, name) {
	win.location.href = addCurrentTimeToURL(url, name);
}

// The retry frame's page (retry.aspx) calls these in the page holding the frame once a resource
// that was starting is ready: its progress image shows so, and the tab headers stop showing
// that one of their resources is connecting.
function showResourceReady(appId) {
	var image = document.getElementById("spinner_" + appId);
	if (image) {
		image.src = "../media/LaunchReady.gif";
		image.className = "ready";
	}
}

// The user starts it from its link.
function updateDelayedManualLaunchUI(appId) {
	showResourceReady(appId);
}

// The retry frame starts it; the message (HTML) says that it is ready.
function updateDelayedAutoLaunchUI(appId, message) {
	showResourceReady(appId);
	var text = document.createElement("p");
	text.innerHTML = message;
	alert(text.textContent);
}

// The direct launch page's waiting paragraph becomes the launch link.
function updateDelayedDirectLaunchUI(appId, launchLinkHtml) {
	var waiting = document.getElementById("delayedLaunch");
	if (waiting) {
		waiting.outerHTML = launchLinkHtml;
	}
}

function hideTabHeaderConnectingIcon(appId, tabName) {
	var names = [tabName, "AllResources"];
	for (var i = 0; i < names.length; i++) {
		var icon = document.getElementById("tabConnecting_" + names[i]);
		if (icon) {
			icon.style.display = "none";
		}
	}
}

// The restart question (the full layout's lightbox): OK follows the restart link. A desktop that
// is still starting has the question that says so.
function showLightboxWithMessage(link, message, readyMessage, appId) {
	var image = appId == null ? null : document.getElementById("spinner_" + appId);
	lightboxText = image != null && image.className != "ready" ? message : readyMessage;
	displayLightbox(link);
}

function displayLightbox(link) {
	if (confirm(lightboxText)) {
		location.href = link.href;
	}
}

// The direct launch page's restart links ask the question of its own restart link, which goes
// to the confirmation page (in the compact layout, the links go there).
function setLightboxText() {
	lightboxText = document.getElementById("restartLink").title;
}

function confirmRestart() {
	location.href = document.getElementById("restartLink").href;
}

function resetSessionTimeout() {
	lastActivity = new Date().getTime();
}

// A logged-on page's session-timeout warning: warningMins after the last activity (the page's load,
// or a link that calls resetSessionTimeout) the feedback area says that the session ends in
// advanceMins minutes (the warning, with {0} for the minutes), and again every intervalMins while
// it lasts; when the time is up the page goes to the logout page (url).
function startSessionTimeout(warningMins, advanceMins, intervalMins, warning, url) {
	sessionTimeout = { warning: warningMins * 60000, end: (warningMins + advanceMins) * 60000, interval: intervalMins * 60000,
		text: warning, url: url, lastWarning: 0, timer: setInterval(checkSessionTimeout, 1000) };
}

function checkSessionTimeout() {
	var now = new Date().getTime();
	var idle = now - lastActivity;
	if (idle >= sessionTimeout.end) {
		clearInterval(sessionTimeout.timer);
		location.href = sessionTimeout.url;
	} else if (idle >= sessionTimeout.warning && (sessionTimeout.lastWarning < lastActivity || now - sessionTimeout.lastWarning >= sessionTimeout.interval)) {
		sessionTimeout.lastWarning = now;
		var feedback = document.getElementById("feedback");
		feedback.className = "feedbackStyleWarning";
		feedback.textContent = sessionTimeout.text.replace("{0}", Math.ceil((sessionTimeout.end - idle) / 60000));
		feedback.style.display = "";
	}
}

function clearFeedback() {
	var feedback = document.getElementById("feedback");
	if (feedback) {
		feedback.style.display = "none";
	}
}

// The tree view: a folder's link opens and closes it (the style sheet hides a closed folder's
// list), and its arrow shows which and is lit under the mouse. A resource's icon in the
// tree is a transparent image that names the icon; the icons of a list show when it opens.
function toggleTreeNode(link) {
	link.className = link.className == "folderClose" ? "folderOpen" : "folderClose";
	if (link.className == "folderOpen") {
		showTreeNodeIcons(link.parentNode.getElementsByTagName("ul")[0]);
	}
	updateMouseoverTreeNodePicture(link);
}

function updateMouseoverTreeNodePicture(link) {
	setTreeNodePicture(link, "Over");
}

function updateMouseoutTreeNodePicture(link) {
	setTreeNodePicture(link, "");
}

function setTreeNodePicture(link, state) {
	link.getElementsByTagName("img")[0].src = "../media/Folder" + (link.className == "folderOpen" ? "Open" : "Closed") + "Arrow" + state + ".gif";
}

function showTreeNodeIcons(list) {
	for (var i = 0; i < list.children.length; i++) {
		var images = list.children[i].className == "folder" ? [] : list.children[i].getElementsByTagName("img");
		for (var j = 0; j < images.length; j++) {
			if (images[j].name) {
				images[j].src = images[j].name;
			}
		}
	}
}

// The tree at its start: the top level's icons show, and the folders down to the current one
// (its path, e.g. \Office\Editors\) are open.
function initTreeView(folder) {
	var list = document.getElementById("treeView");
	showTreeNodeIcons(list);
	var names = folder.split("\\");
	for (var i = 0; i < names.length && list != null; i++) {
		if (names[i] == "") {
			continue;
		}
		var items = list.children;
		list = null;
		for (var j = 0; j < items.length; j++) {
			var link = items[j].getElementsByTagName("a")[0];
			if (items[j].className == "folder" && link.title == names[i]) {
				toggleTreeNode(link);
				setTreeNodePicture(link, "");
				list = items[j].getElementsByTagName("ul")[0];
			}
		}
	}
}

// The embedded launch page (appembed.aspx) with the Java client calls these once it has loaded,
// so that the session starts at once: the client takes the keyboard; IE starts a control at once
// only when a script file writes it, so there it is written again from here first.
function onInit() {
	var client = document.getElementById("javaClient");
	if (client) {
		client.focus();
	}
}

function onInitIE() {
	var client = document.getElementById("javaClient");
	if (client) {
		client.outerHTML = client.outerHTML;
	}
	onInit();
}

// The logon form: the user name and password are for the explicit logon only.
function onLoginTypeChange(select) {
	var isExplicit = select.value == "Explicit";
	var names = ["user", "password", "domain", "passcode"];
	for (var i = 0; i < names.length; i++) {
		var field = document.getElementById(names[i]);
		if (field) {
			field.disabled = !isExplicit;
		}
	}
}
