/*
 * Renders a bare HTML page whose only content is an inline script that builds a chat widget inside
 * whatever page runs it: a text or icon button, an optional highlighter bubble and a hidden iframe
 * holding the chat session. The server decides which script fragments are emitted, based on the
 * device, the widget position, the display style, the highlighter and offline-form flags and the
 * browser, and it writes the model's key and texts straight into the script. In the browser, the
 * script finds or loads jQuery, adds an htmlDecode helper, loads the helper scripts and then runs
 * loadWidget. loadWidget registers a postMessage listener and appends the widget to body. Three
 * variables are shared across the script: canReceiveNewGuests, isAcceptedByAnybody and
 * highlighterClosed. Messages from the iframe set them, and they drive the title, the icon and the
 * button toggling.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Maps this class to the view's virtual path so the MVC view engine can resolve the view by
    /// that path.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/ChatWidgetLoader.cshtml")]
    public class _Page_Views_Chat_ChatWidgetLoader_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel>
    {
        public _Page_Views_Chat_ChatWidgetLoader_cshtml()
        {
        }

        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if the application is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Writes the whole page in a single pass, so the order of the Write and WriteLiteral calls
        /// is the order of the emitted script text; moving a call splits or reorders JavaScript
        /// statements.
        /// </summary>
        public override void Execute()
        {
            // No layout, so the response is only this document and its script, not wrapped in the
            // site's shared page chrome.
            Layout = null;

            // Appended as a ver= query value to the static script and stylesheet URLs below, so
            // those URLs change whenever this value changes.
            var latestVersion = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            WriteLiteral("\r\n\r\n<!DOCTYPE html>\r\n\r\n<html>\r\n<head>\r\n    <script>\r\n        (function () {\r\n            var jQueryLocal = null;\r\n            var baseUrl = \"");

            Write(string.Format("{0}://{1}{2}", Request.Url.Scheme, Request.Url.Authority, Url.Content("~")));

            // In loadScript, the IE branch clears onreadystatechange after the first "loaded" or
            // "complete" state so the callback runs once. The script is appended only after src is
            // set and the handlers are attached. The setMobileProperties body that follows stays
            // empty unless the server detects a mobile device.
            WriteLiteral("\";\r\n\r\n            function loadScript(url, callback) {\r\n\r\n                var script = document.createElement(\"script\")\r\n                script.type = \"text/javascript\";\r\n\r\n                if (script.readyState)\r\n                { //IE\r\n                    script.onreadystatechange = function() {\r\n                        if (script.readyState == \"loaded\" || script.readyState == \"complete\")\r\n                        {\r\n                            script.onreadystatechange = null;\r\n                            callback();\r\n                        }\r\n                    };\r\n                }\r\n                else\r\n                { //Others\r\n                    script.onload = function() {\r\n                        callback();\r\n                    };\r\n                }\r\n\r\n                script.src = url;\r\n                document.getElementsByTagName(\"head\")[0].appendChild(script);\r\n            }\r\n\r\n            function setMobileProperties() {\r\n");

            // Browser capabilities expose IsMobileDevice as a string, hence the comparison with
            // "true".
            if (Request.Browser["IsMobileDevice"] == "true")
            {
                // Bottom positions get a --vh CSS variable and every other position gets --vw;
                // each is one percent of the viewport height or width and is recomputed on resize.
                // Example: innerHeight 800 gives --vh = 8px.
                if (Model.Position.IsBottom())
                {
                    WriteLiteral("                        ");
                    WriteLiteral("\r\n                        function setVhVariable() {\r\n                            let vh = window.innerHeight * 0.01;\r\n                            document.documentElement.style.setProperty('--vh', `${vh}px`);\r\n                        }\r\n                        window.addEventListener('resize', function (e) {\r\n                            setVhVariable();\r\n                        });\r\n\r\n                        setVhVariable();\r\n                        ");
                    WriteLiteral("\r\n");
                }
                else
                {
                    WriteLiteral("                        ");
                    WriteLiteral("\r\n                        function setVwVariable() {\r\n                            let vw = window.innerWidth * 0.01;\r\n                            document.documentElement.style.setProperty('--vw', `${vw}px`);\r\n                        }\r\n                        window.addEventListener('resize', function (e) {\r\n                            setVwVariable();\r\n                                });\r\n\r\n                        setVwVariable();\r\n                        ");
                    WriteLiteral("\r\n");
                }
            }

            // loadStyles adds the shared widget stylesheet (versioned) and a per-profile
            // stylesheet fetched from Chat/ChatWidgetStyle/ plus the key. It uses jQueryLocal, so
            // it can only run after jQuery has been resolved.
            WriteLiteral("            }\r\n\r\n            function loadStyles()\r\n            {\r\n                jQueryLocal(\"<link/>\", {\r\n                    rel: \"stylesheet\",\r\n                    type: \"text/css\",\r\n                    href: baseUrl + \"Content/chat-widget.css?ver=");

            Write(latestVersion);

            WriteLiteral("\"\r\n                }).appendTo(\"head\");\r\n\r\n                jQueryLocal(\"<link/>\", {\r\n                    rel: \"stylesheet\",\r\n                    type: \"text/css\",\r\n                    href: baseUrl + \"Chat/ChatWidgetStyle/");

            Write(Model.Key);

            // createAddressParam sends the host page's protocol, host, path and URI-encoded title
            // to the session URL. chatUtils comes from the separately loaded utils script, so
            // createChatIframe works only after loadLibs has finished. The iframe starts with
            // visibility hidden and keeps that state until the uploaderInitialized message
            // switches it to display none.
            WriteLiteral("\"\r\n                }).appendTo(\"head\");\r\n            }\r\n\r\n            function createAddressParam(chatProfileKey)\r\n            {\r\n                return {\r\n                    chatProfileKey: chatProfileKey,\r\n                    protocol: (window.location.protocol),\r\n                    host: (window.location.host),\r\n                    path: (window.location.pathname),\r\n                    documentTitle: encodeURIComponent(document.title)\r\n                };\r\n            }\r\n\r\n            function createChatIframe()\r\n            {\r\n                return jQueryLocal('<iframe></iframe>', {\r\n                    src: chatUtils.buildChatSessionUrl(baseUrl, createAddressParam('");

            Write(Model.Key);

            // makeSVG uses createElementNS because elements made with plain createElement would be
            // HTML elements, not SVG. An "html" attribute copies another element's outerHTML into
            // the new element, "text" sets innerText, and any other key becomes a regular
            // attribute.
            WriteLiteral("'), jQueryLocal),\r\n                    id: \"RQChatFrame\",\r\n                    css: {\"visibility\": \"hidden\" } // Nemohu nastavit display: none, nastavuji misto toho visibility: hidden (chyba ve Firefoxu v kombinaci s iframem a pluploadem).\r\n                });\r\n            }\r\n\r\n            function makeSVG(tag, attrs) {\r\n                var el = document.createElementNS('http://www.w3.org/2000/svg', tag);\r\n\r\n                for (var a in attrs) {\r\n                    if (a === \"html\")\r\n                        el.innerHTML = attrs[a].outerHTML;\r\n                    else if (a === \"text\")\r\n                        el.innerText = attrs[a];\r\n                    else\r\n                        el.setAttribute(a, attrs[a]);\r\n                }\r\n\r\n                return el;\r\n            }\r\n\r\n");

            // All highlighter script is emitted under this same flag, because the other guarded
            // fragments reference highlighterClosed and createHighlighterContainer, which exist
            // only here.
            if (Model.HighlighterEnabled)
            {
                WriteLiteral("            ");
                WriteLiteral("\r\n                var highlighterClosed;\r\n                function createHighlighterContainer()\r\n                {\r\n                    return jQueryLocal('<div></div>', {\r\n                        id: \"RQHighlighterContainer\",\r\n                        'class': 'chat-highlighter-container',\r\n                        css: { \"display\": \"none\" },\r\n                        html: jQueryLocal('<div></div>', {\r\n                            html: [\r\n                                jQueryLocal('<div></div>', {\r\n                                    html: [\r\n                                        jQueryLocal('<a></a>', {\r\n                                            href: '#',\r\n                                            html: jQueryLocal('<i></i>', {\r\n                                                text: \"×\",\r\n                                                'aria-hidden': true,\r\n                                                click: function (e) {\r\n                                                    jQueryLocal(e.target).closest(\"#RQHighlighterContainer\").hide();\r\n                                                    highlighterClosed = true;\r\n                                                    postData({ highlighterClosed: highlighterClosed, chatProfileKey: '");

                // The close handler hides the bubble and posts highlighterClosed with this
                // widget's key to the iframe. A later sessionStorage message from the iframe can
                // restore that value.
                Write(Model.Key);

                WriteLiteral("' });\r\n                                                }\r\n                                            }),\r\n                                        }),\r\n                                        jQueryLocal('<span></span>', {\r\n                                            text: \"");

                // The text is HTML-encoded and then JavaScript-string-encoded so it fits inside
                // the double-quoted literal; at run time htmlDecode reverses the HTML step and
                // jQuery inserts the result as text. Example: "Tom & Jerry" is emitted as "Tom
                // &amp; Jerry" and displayed as "Tom & Jerry".
                Write(Html.Raw(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Model.Texts.HighlighterText))));

                // The polygon points draw the small triangle, 9 units wide and 17 tall, that joins
                // the bubble to the button.
                WriteLiteral("\".htmlDecode()\r\n                                        })\r\n                                    ]\r\n                                }),\r\n                                makeSVG('svg', {\r\n                                    'class': 'chat-highlighter-triangle',\r\n                                    html: makeSVG('polygon', {\r\n                                        points: \"9,0 0,0 0,17\",\r\n                                        'class': 'chat-highlighter-triangle'\r\n                                    })\r\n                                })\r\n                            ]\r\n                        })\r\n                    });\r\n                }\r\n            ");
                WriteLiteral("\r\n");
            }

            // The button container starts with display none; actualizeTitle shows it once the
            // first status arrives. Rectangle style gets the text container and every other style
            // gets the icon container.
            WriteLiteral("\r\n            function createButtonContainer()\r\n            {\r\n                return jQueryLocal('<div></div>', {\r\n                    id: \"RQButtonContainer\",\r\n                    'class': 'chat-button-container',\r\n                    css: {\"display\": \"none\"},\r\n                    html:\r\n");

            if (Model.DisplayStyle == ChatProfileDisplayStyleTypeEnum.Rectangle)
            {
                WriteLiteral("                        ");
                WriteLiteral("(createTextContainer())\r\n");
            }
            else
            {
                WriteLiteral("                        ");
                WriteLiteral("(createIconContainer())\r\n");
            }

            WriteLiteral("                });\r\n            }\r\n\r\n            function createTextContainer()\r\n            {\r\n");

            // The partial's markup reaches the page HTML-encoded and with newlines removed, so it
            // fits on one line inside the single-quoted literal. Setting it with .html() and
            // reading .text() decodes it back to raw markup, which parseHTML then turns into
            // elements. Only Environment.NewLine sequences are stripped.
            if (Model.Position.IsBottom())
            {
                WriteLiteral("                    ");
                WriteLiteral("var iconHtml = jQueryLocal('<div/>').html('");
                Write(Html.Partial("~/Views/Shared/ChatTemplates/_TextHeaderIcon.cshtml").ToString().Replace(Environment.NewLine, string.Empty));
                WriteLiteral("').text();\r\n");
                WriteLiteral("                    ");
                WriteLiteral("var parsedIconHtml = jQueryLocal(jQueryLocal.parseHTML(iconHtml));\r\n");
                WriteLiteral("                    ");
                WriteLiteral("parsedIconHtml.attr('id', 'RQTextIconContainer');\r\n");
            }

            // A click on the text container toggles the frame unless ignoreContainerClick is set;
            // in that case the click only clears the flag, swallowing that one click.
            WriteLiteral("                var ignoreContainerClick = false;\r\n                var res = jQueryLocal('<div></div>', {\r\n                    html: [\r\n");

            // parsedIconHtml is defined only for bottom positions, so it is referenced under the
            // same condition.
            if (Model.Position.IsBottom())
            {
                WriteLiteral("                        ");
                WriteLiteral("parsedIconHtml[0],\r\n");
            }

            // createIconContainer uses the same decode round trip as the text icon. Its element
            // gets toggleChatFrame as onclick, so the handler receives the click event as
            // visibilityOnly; because the event is not === true, the full display toggle and
            // notification path runs.
            WriteLiteral("\r\n                        jQueryLocal('<span></span>', {\r\n                        id: \"RQTextTitle\",\r\n                        'class': 'chat-text-title',\r\n                    })\r\n                    ],\r\n                    id: \"RQTextContainer\",\r\n                    'class': 'chat-text-container',\r\n                    click: function(e) {\r\n                        if (ignoreContainerClick)\r\n                            ignoreContainerClick = false;\r\n                        else\r\n                            toggleChatFrame();\r\n                    }\r\n                });\r\n\r\n                return res;\r\n            }\r\n\r\n            function createIconContainer()\r\n            {\r\n                var html = jQueryLocal('<div/>').html('");

            Write(Html.Partial("~/Views/Shared/ChatTemplates/_IconHeader.cshtml").ToString().Replace(Environment.NewLine, string.Empty));

            // actualizeTitle shows the offline text only when both status flags are falsy, with
            // null counting as offline. initialButtonContainer makes the first-status reveal
            // happen once, and only while the chat frame is not visible.
            WriteLiteral("').text();\r\n                var parsedHtml = jQueryLocal(jQueryLocal.parseHTML(html));\r\n                parsedHtml.attr('id', 'RQIconContainer');\r\n                var iconContainer = parsedHtml[0];\r\n                iconContainer.onclick = toggleChatFrame;\r\n                return iconContainer;\r\n            }\r\n\r\n            var initialButtonContainer = true;\r\n            function actualizeTitle() {\r\n\r\n                jQueryLocal('#RQTextTitle').text((!canReceiveNewGuests && !isAcceptedByAnybody) ?\r\n                    \"");

            Write(Html.Raw(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Model.Texts.ChatButtonOffline))));

            WriteLiteral("\".htmlDecode() : \"");

            Write(Html.Raw(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Model.Texts.ChatButton))));

            WriteLiteral("\".htmlDecode());\r\n\r\n                if (initialButtonContainer) {\r\n                    initialButtonContainer = false;\r\n                    if (jQueryLocal('#RQChatFrame').is(\":visible\") === false) {\r\n                        jQueryLocal(\"#RQButtonContainer\").show();\r\n");

            // The highlighter is revealed with the button unless the visitor has already closed
            // it.
            if (Model.HighlighterEnabled)
            {
                WriteLiteral("                        ");
                WriteLiteral("\r\n                            if (!highlighterClosed)\r\n                                jQueryLocal(\"#RQHighlighterContainer\").show();\r\n                        ");
                WriteLiteral("\r\n");
            }

            // actualizeIcon treats the widget as online when either flag is true. Offline, the
            // button and highlighter stay visible only if the offline form is enabled and are
            // hidden otherwise, while the online and offline icons swap by display.
            WriteLiteral("                    }\r\n                }\r\n            }\r\n\r\n            function actualizeIcon() {\r\n                var online = canReceiveNewGuests || isAcceptedByAnybody;\r\n                var visibility = online ? 'visible' : '");

            Write(Model.OfflineFormEnabled ? "visible" : "hidden");

            // In postData, pages opened from file: get the "*" target origin; every other page
            // targets the server's scheme and authority, which is the iframe's origin.
            WriteLiteral("';\r\n                jQueryLocal('#RQButtonContainer').css('visibility', visibility);\r\n                jQueryLocal('#RQHighlighterContainer').css('visibility', visibility);\r\n                jQueryLocal('.icon-offline').css('display', online ? 'none' : 'block');\r\n                jQueryLocal('.icon-online').css('display', online ? 'block' : 'none');\r\n\r\n            }\r\n\r\n            function postData(data) {\r\n                var origin;\r\n                if (typeof window.location.protocol === \"string\" && window.location.protocol.startsWith(\"file\"))\r\n                    origin = \"*\";\r\n                else\r\n                    origin = \"");

            Write(string.Format("{0}://{1}", Request.Url.Scheme, Request.Url.Authority));

            // toggleChatFrame with visibilityOnly === true flips visibility and moves the frame to
            // absolute positioning while hidden, so it takes no layout space; it leaves display
            // alone and sends no message. Any other argument toggles display and posts isObserved
            // with the key.
            WriteLiteral("\";//document.getElementById(\"RQChatFrame\").getAttribute(\"src\");\r\n\r\n                document.getElementById(\"RQChatFrame\").contentWindow.postMessage(data, origin);\r\n            }\r\n\r\n            function toggleChatFrame(visibilityOnly)\r\n            {\r\n                ");

            WriteLiteral("\r\n\r\n                if (visibilityOnly === true) {\r\n                    var chatFrameStyle = document.getElementById('RQChatFrame').style;\r\n                    var visibility = chatFrameStyle.visibility;\r\n                    chatFrameStyle.visibility = visibility === \"hidden\" ? \"visible\" : \"hidden\";\r\n                    chatFrameStyle.position = visibility === \"hidden\" ? \"initial\" : \"absolute\";\r\n                }\r\n                else {\r\n                    jQueryLocal('#RQChatFrame').toggle();\r\n                    postData({\r\n                        isObserved: jQueryLocal('#RQChatFrame').is(\":visible\") === true,\r\n                        chatProfileKey: '");

            Write(Model.Key);

            // The button and highlighter swap with the frame only once a status has arrived;
            // before that, canReceiveNewGuests is null and they stay as they are.
            WriteLiteral("'\r\n                    });\r\n                }\r\n\r\n                if (canReceiveNewGuests !== null) {\r\n                    jQueryLocal('#RQButtonContainer').toggle(); //fadeToggle(\"fast\");\r\n");

            if (Model.HighlighterEnabled)
            {
                WriteLiteral("                    ");
                WriteLiteral("\r\n                        if (!highlighterClosed)\r\n                            jQueryLocal('#RQHighlighterContainer').toggle();\r\n                    ");
                WriteLiteral("\r\n");
            }

            // Each status setter stores its flag and then refreshes both title and icon.
            // openMediaWindow centres a 740×560 popup over the parent window, adding the screen
            // offset; for example, width 1920 and offset 0 give left 590. The sessionId is used as
            // the window name. In the message listener, the first branch whose field matches
            // handles the message.
            WriteLiteral("                }\r\n            }\r\n\r\n            var canReceiveNewGuests = null;\r\n            function setCanReceiveNewGuests(canReceiveNewGuestsParam)\r\n            {\r\n                canReceiveNewGuests = canReceiveNewGuestsParam;\r\n                actualizeTitle();\r\n                actualizeIcon();\r\n            }\r\n\r\n            var isAcceptedByAnybody = null;\r\n            function setAnyAcceptedUser(accepted) {\r\n                isAcceptedByAnybody = accepted;\r\n                actualizeTitle();\r\n                actualizeIcon();\r\n            }\r\n\r\n            function openMediaWindow(callParams) {\r\n                var w = 740, h = 560;\r\n                var win = window.parent;\r\n\r\n                // Fixes dual-screen position                         Most browsers      Firefox\r\n                var dualScreenLeft = win.screenLeft !== undefined ? win.screenLeft : win.screenX;\r\n                var dualScreenTop = win.screenTop !== undefined ? win.screenTop : win.screenY;\r\n\r\n                var width = win.innerWidth ? win.innerWidth : document.documentElement.clientWidth ? document.documentElement.clientWidth : screen.width;\r\n                var height = win.innerHeight ? win.innerHeight : document.documentElement.clientHeight ? document.documentElement.clientHeight : screen.height;\r\n\r\n                var left = width / 2 - w / 2 + dualScreenLeft;\r\n                var top = height / 2 - h / 2 + dualScreenTop;\r\n\r\n                var mediaWindow = window.open(buildChatMediaSessionUrl(callParams),\r\n                    callParams.sessionId, 'toolbar=no,width=' + w + ',height=' + h + ', top=' + top + ', left=' + left);\r\n\r\n                if (window.focus)\r\n                    mediaWindow.focus();\r\n\r\n                function buildChatMediaSessionUrl(params) {\r\n                    return baseUrl + 'Chat/ChatMediaSession/?' + jQueryLocal.param(params);\r\n                }\r\n            }\r\n\r\n            function loadWidget()\r\n            {\r\n                window.addEventListener('message', function (e) {\r\n                    if (e.data != null)\r\n                    {\r\n                        if (e.data.sessionStorage) {\r\n");

            // The iframe's sessionStorage message restores the highlighter's closed state.
            if (Model.HighlighterEnabled)
            {
                WriteLiteral("                                ");
                WriteLiteral("\r\n                            highlighterClosed = e.data.sessionStorage.highlighterClosed;\r\n                                ");
                WriteLiteral("\r\n");
            }

            // A minimize message closes the frame only if it carries this key and the frame is
            // visible.
            WriteLiteral("                        }\r\n                        else if (typeof e.data.minimize === 'boolean') {\r\n                            if (e.data.minimize && e.data.chatProfileKey === '");

            Write(Model.Key);

            WriteLiteral("' && jQueryLocal('#RQChatFrame').is(\":visible\") === true)\r\n                                toggleChatFrame();\r\n                        }\r\n                        else if (typeof e.data.canReceiveNewGuests === 'boolean') {\r\n                            if (e.data.chatProfileKey === '");

            // Key checks here and in the other branches let several widgets share one page, each
            // reacting only to its own frame. The isAcceptedByAnybody branch has no key check.
            Write(Model.Key);

            // A ringing call or displayChat opens a hidden frame. uploaderInitialized swaps the
            // initial visibility-hidden state for display none so later toggles work on display.
            // terminate hides the frame by visibility only, resets both flags to null and reloads
            // the iframe with a fresh session URL.
            WriteLiteral("') {\r\n                                setCanReceiveNewGuests(e.data.canReceiveNewGuests);\r\n                            }\r\n                        }\r\n                        else if (typeof e.data.isAcceptedByAnybody === 'boolean') {\r\n                            setAnyAcceptedUser(e.data.isAcceptedByAnybody);\r\n                        }\r\n                        else if (e.data.callState === chatUtils.ChatUserSessionCallStateEnum.RINGING || e.data.displayChat) {\r\n                            if (jQueryLocal('#RQChatFrame').is(\":visible\") === false) {\r\n                                toggleChatFrame();\r\n                            }\r\n                        }\r\n                        else if (e.data.uploaderInitialized === true) {\r\n                            // Pri iniciaci iframu nemohu nastavit display: none, nastavuji misto toho visibility: hidden (chyba ve Firefoxu v kombinaci s iframem a pluploadem).\r\n                            var chatFrameStyle = document.getElementById(\"RQChatFrame\").style;\r\n                            chatFrameStyle.display = \"none\";\r\n                            chatFrameStyle.visibility = \"visible\";\r\n                            chatFrameStyle.position = \"initial\";\r\n                        }\r\n                        else if (typeof e.data.terminate === \"boolean\") {\r\n                            if (e.data.terminate === true && e.data.chatProfileKey === '");

            Write(Model.Key);

            WriteLiteral("') {\r\n                                let $chatFrame = jQueryLocal('#RQChatFrame');\r\n                                if ($chatFrame) {\r\n                                    if (jQueryLocal('#RQChatFrame').is(\":visible\") === true)\r\n                                        toggleChatFrame(true);\r\n\r\n                                    canReceiveNewGuests = isAcceptedByAnybody = null;\r\n                                    $chatFrame[0].src = chatUtils.buildChatSessionUrl(baseUrl, createAddressParam('");

            Write(Model.Key);

            WriteLiteral("'), jQueryLocal);\r\n                                }\r\n                            }\r\n                        }\r\n                        else if (e.data.openMediaWindow === true) {\r\n                            if (e.data.chatProfileKey !== '");

            // The popup opens only for this widget's key and only when guestMode is truthy.
            Write(Model.Key);

            // The listener is registered before the iframe is created, so messages sent early by
            // the frame are not missed. Mobile variables and styles are set up next, then the root
            // div is appended to body with the highlighter (if enabled), the button container and
            // the iframe, in that order.
            WriteLiteral("' || !e.data.guestMode)\r\n                                return;\r\n\r\n                            openMediaWindow(e.data);\r\n                        }\r\n                    }\r\n                }, false);\r\n\r\n                setMobileProperties();\r\n                loadStyles();\r\n\r\n                jQueryLocal('<div></div>', {\r\n                    html: [\r\n");

            if (Model.HighlighterEnabled)
            {
                WriteLiteral("                        ");
                WriteLiteral("\r\n                        createHighlighterContainer(),\r\n                        ");
                WriteLiteral("\r\n");
            }

            // defineHelpers adds htmlDecode to String.prototype; it parses the string as HTML and
            // returns its text content, and it must run before any decoded text is displayed. In
            // loadLibs, null for the shim flags means "not needed"; the !== false check lets null
            // pass, so only the IE path waits for the shims.
            WriteLiteral("                        createButtonContainer(),\r\n                        createChatIframe()\r\n                    ],\r\n                    id: \"RQEmbeddedChatWidget\",\r\n                    'class': 'chat-widget'\r\n                }).appendTo(\"body\");\r\n            }\r\n\r\n            function defineHelpers() {\r\n                String.prototype.htmlDecode = function () {\r\n                    var doc = new DOMParser().parseFromString(this, \"text/html\");\r\n                    return doc.documentElement.textContent;\r\n                };\r\n            }\r\n\r\n            function loadLibs(callback)\r\n            {\r\n                function checkLoadedScriptsAndContinue()\r\n                {\r\n                    if (chatUtilsLoaded !== false && es5Loaded !== false && es6Loaded !== false)\r\n                        callback();\r\n                }\r\n\r\n                var chatUtilsLoaded = false, es5Loaded = null, es6Loaded = null;\r\n\r\n");

            // Only Internet Explorer gets the ES5 and ES6 shims; setting their flags to false
            // makes checkLoadedScriptsAndContinue wait for both.
            if (Request.Browser.Browser == "InternetExplorer")
            {
                WriteLiteral("                    ");
                WriteLiteral("\r\n                    es5Loaded = es6Loaded = false;\r\n                    loadScript(baseUrl + \"Scripts/es5-shim.min.js?ver=");
                Write(latestVersion);
                WriteLiteral("\", function() {\r\n                        es5Loaded = true;\r\n                        checkLoadedScriptsAndContinue();\r\n                    });\r\n\r\n                    loadScript(baseUrl + \"Scripts/es6-shim.min.js?ver=");
                Write(latestVersion);
                WriteLiteral("\", function() {\r\n                        es6Loaded = true;\r\n                        checkLoadedScriptsAndContinue();\r\n                    });\r\n                    ");
                WriteLiteral("\r\n");
            }

            // The chat utils script is always loaded; whichever of the loads finishes last is the
            // one whose check calls the callback.
            WriteLiteral("\r\n                loadScript(baseUrl + \"Scripts/chat/functions-ChatUtils.js?ver=");

            Write(latestVersion);

            // A host page's jQuery is reused only if its version string matches exactly; otherwise
            // the bundled copy is loaded, and noConflict(true) hands the global $ and jQuery back
            // to the host while jQueryLocal keeps the widget's copy. The IIFE keeps every variable
            // out of the host's global scope.
            WriteLiteral("\", function () {\r\n                    chatUtilsLoaded = true;\r\n                    checkLoadedScriptsAndContinue();\r\n                });\r\n            }\r\n\r\n            if (typeof jQuery !== 'undefined') {\r\n                if (jQuery.fn.jquery === '2.1.1')\r\n                {\r\n                    jQueryLocal = jQuery;\r\n                    defineHelpers();\r\n                    loadLibs(loadWidget);\r\n                }\r\n            }\r\n\r\n            if (!jQueryLocal)\r\n            {\r\n                loadScript(baseUrl + \"Scripts/jquery-3.4.1.min.js\", function ()\r\n                {\r\n                    jQueryLocal = jQuery.noConflict(true);\r\n                    defineHelpers();\r\n                    loadLibs(loadWidget);\r\n                });\r\n            }\r\n        })();\r\n    </script>\r\n</head>\r\n<body>\r\n</body>\r\n</html>\r\n");
        }
    }
}
#pragma warning restore 1591
