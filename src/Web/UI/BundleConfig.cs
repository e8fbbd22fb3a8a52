/*
 * Registers the widget's script and style bundles with System.Web.Optimization and supplies the
 * transform that post-processes their CSS. RegisterBundles first routes bundle file lookups
 * through GroupdocsVirtualPathProvider, forces optimizations on and resets the ignore list. It
 * then adds two script bundles, a minified set and a fuller unminified set plus localization
 * files, and three style bundles. Every style bundle is processed by NicerStyleBundleTransform,
 * which rewrites relative url() references to point into the current jQuery UI theme's image
 * folder and fixes the response content type.
 */
using System;
using System.Web;
using System.Web.Hosting;
using System.Web.Optimization;
using System.Text.RegularExpressions;
using Groupdocs.Web.UI.Assembly;

namespace Groupdocs.Web.UI
{
    internal static class BundleConfig
    {
        /// <summary>
        /// Mutates the process-wide BundleTable, so its settings affect every bundle in the
        /// application, not only these.
        /// </summary>
        public static void RegisterBundles()
        {
            // Bundle files are looked up through GroupdocsVirtualPathProvider, which is given the
            // host's own provider to wrap rather than replacing it.
            BundleTable.VirtualPathProvider = new GroupdocsVirtualPathProvider(HostingEnvironment.VirtualPathProvider);
            // Forces bundling and minification even when the site compiles in debug mode, so
            // browsers receive the combined files.
            BundleTable.EnableOptimizations = true;

            var bundles = BundleTable.Bundles;
            // Clearing removes the framework's default ignore patterns; the two added next are
            // then the only ones, and OptimizationMode.Always applies them whether or not
            // optimizations are on.
            bundles.IgnoreList.Clear();
            bundles.IgnoreList.Ignore("*.debug", OptimizationMode.Always);
            bundles.IgnoreList.Ignore("*.min", OptimizationMode.Always);

            // Include order is the order of the combined output, so jquery.min.js must stay first
            // for the jQuery plugins listed after it.
            var scriptMinified = new ScriptBundle(WidgetFactory.GetAssetsPath(Configs.BasicScriptPath))
                .Include(WidgetFactory.GetAssetsPath("jquery.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.dataTables.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.fileupload.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.simplemodal.1.4.4.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.slideshow.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.contextmenu.r2.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.pdfjs.min.js"),
                        WidgetFactory.GetAssetsPath("console.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairequestion.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairequestions.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaireannouncement.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairepagebreak.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaireexecution.min.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaire.min.js"),
                        WidgetFactory.GetAssetsPath("widget.min.js"),
                        WidgetFactory.GetAssetsPath("widget-header.min.js"),
                        WidgetFactory.GetAssetsPath("widget-preloader.min.js"),
                        WidgetFactory.GetAssetsPath("widget-waitpanel.min.js"),
                        WidgetFactory.GetAssetsPath("widget-messagebox.min.js"),
                        WidgetFactory.GetAssetsPath("widget-message.min.js"));

            bundles.Add(scriptMinified);

            // Lists unminified sources, though jquery.min.js is still the minified build; it also
            // adds the login, upload, find-text, tab, search and send widgets absent from the
            // minified bundle. As a ScriptBundle it is minified when served, since optimizations
            // are enabled above.
            var scriptFull = new ScriptBundle(WidgetFactory.GetAssetsPath(Configs.BasicJqueryUIPath))
                .Include(WidgetFactory.GetAssetsPath("jquery.min.js"),
                        WidgetFactory.GetAssetsPath("jquery.dataTables.js"),
                        WidgetFactory.GetAssetsPath("jquery.fileupload.js"),
                        WidgetFactory.GetAssetsPath("jquery.simplemodal.1.4.4.pack.js"),
                        WidgetFactory.GetAssetsPath("jquery.slideshow.js"),
                        WidgetFactory.GetAssetsPath("jquery.contextmenu.r2.js"),
                        WidgetFactory.GetAssetsPath("jquery.pdfjs.js"),
                        WidgetFactory.GetAssetsPath("console.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairequestion.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairequestions.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaireannouncement.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnairepagebreak.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaireexecution.js"),
                        WidgetFactory.GetAssetsPath("questionnaire/questionnaire.js"),
                        WidgetFactory.GetAssetsPath("widget.js"),
                        WidgetFactory.GetAssetsPath("widget-header.js"),
                        WidgetFactory.GetAssetsPath("widget-preloader.js"),
                        WidgetFactory.GetAssetsPath("widget-waitpanel.js"),
                        WidgetFactory.GetAssetsPath("widget-messagebox.js"),
                        WidgetFactory.GetAssetsPath("widget-message.js"),
                        WidgetFactory.GetAssetsPath("widget-login.js"),
                        WidgetFactory.GetAssetsPath("widget-upload.js"),
                        WidgetFactory.GetAssetsPath("widget-findtext.js"),
                        WidgetFactory.GetAssetsPath("widget-tabs.js"),
                        WidgetFactory.GetAssetsPath("widget-tabpane.js"),
                        WidgetFactory.GetAssetsPath("widget-searchpanel.js"),
                        WidgetFactory.GetAssetsPath("widget-sendpanel.js"));

            // Appends every .js file under the localization folder and its subfolders after the
            // listed files; their relative order is not set by this code.
            scriptFull.IncludeDirectory(WidgetFactory.GetAssetsPath(Configs.BasicLocalizationScriptPath), "*.js", true);

            bundles.Add(scriptFull);

            // A plain Bundle rather than a StyleBundle, so the only transform is
            // NicerStyleBundleTransform and the CSS is not minified again; the included files are
            // already .min.css.
            Bundle cssMinified = new Bundle(WidgetFactory.GetAssetsPath(Configs.BasicStylePath), new NicerStyleBundleTransform("text/css"))
                .Include(WidgetFactory.GetAssetsPath("styles.min.css"),
                        WidgetFactory.GetAssetsPath("widget-header.min.css"),
                        WidgetFactory.GetAssetsPath("widget-message.min.css"),
                        WidgetFactory.GetAssetsPath("widget-login.min.css"),
                        WidgetFactory.GetAssetsPath("widget-searchpanel.min.css"));

            // The two theme bundles each wrap a single jQuery UI theme file, minified under
            // css/chain.css and full under css/base.css, and pass through the same url rewriting.
            Bundle themeMinified = new Bundle(WidgetFactory.GetAssetsPath("css/chain.css"), new NicerStyleBundleTransform("text/css"))
                .Include(WidgetFactory.GetAssetsPath("jquery.ui.theme.min.css"));

            Bundle theme = new Bundle(WidgetFactory.GetAssetsPath("css/base.css"), new NicerStyleBundleTransform("text/css"))
                .Include(WidgetFactory.GetAssetsPath("jquery.ui.theme.css"));

            bundles.Add(cssMinified);
            bundles.Add(themeMinified);
            bundles.Add(theme);
        }

        /// <summary>
        /// Bundle transform that serves the combined CSS with a fixed content type after pointing
        /// its url() references at the current theme's image folder.
        /// </summary>
        public sealed class NicerStyleBundleTransform : IBundleTransform
        {
            /// <summary>
            /// Content type written to every processed response; it defaults to text/css and all
            /// three bundles above pass that value.
            /// </summary>
            private readonly string _contentType;

            public NicerStyleBundleTransform(string contentType = "text/css")
            {
                _contentType = contentType;
            }

            public void Process(BundleContext context, BundleResponse response)
            {
                // A null response throws ArgumentNullException before any header or content is
                // touched.
                if (response == null)
                {
                    throw new ArgumentNullException("response");
                }

                // Sets Last-Modified from the bundle's file dependencies so clients can revalidate
                // against the newest source file.
                context.HttpContext.Response.Cache.SetLastModifiedFromFileDependencies();

                // Built on each call from the current jQuery UI theme name; for a theme named t
                // this yields /gd/content/gd-resources/css/groupdocs-theme/t/images/.
                string prependPath = string.Format("/gd/content/gd-resources/css/groupdocs-theme/{0}/images/", WidgetFactory.GetJQueryUIThemeName());

                // Prefixes each relative url() with prependPath and drops its quotes, while the
                // lookahead skips data: and http or https targets; url('bg.png') becomes
                // url(/gd/content/gd-resources/css/groupdocs-theme/t/images/bg.png). Each later
                // replacement works on the output of the one before, so this rewrite has already
                // run when they are tried.
                response.Content = Regex.Replace(response.Content, @"url\(([""'])?(?!['""]?(?:data|http))(.*?)\1?\)", "url(" + prependPath + "$2)", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"url\((data:image\/.*?;base64),(.*?)\)", prependPath + @"url('$1,$2')", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"\;base64'", prependPath + @";base64,'", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"url\((data\:.*\/.*;base64)", prependPath + "url('$1", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"url\(data\:.*\/.*;base64.*\)", prependPath + "$1')", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"background-image:\s*url\('.*?'\/\)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\(""images\/", prependPath + "src: url(\"", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\('images\/", prependPath + "src: url('", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\('fonts\/", prependPath + "src: url('../fonts/", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\(""fonts\/", prependPath + "src: url(\"../fonts/", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\(""\/font\/fuel-icon-font\/fuel-icon-font\.woff\?9erxtz""\)\sformat\(""woff""\)", prependPath + "src: url(\"../icons/fuel-icon-font.woff\") format(\"woff\")", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"src:\s*url\('\/font\/fuel-icon-font\/fuel-icon-font\.woff\?9erxtz'\)\sformat\('woff'\)", prependPath + "src: url('../icons/fuel-icon-font.woff') format('woff')", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);
                response.Content = Regex.Replace(response.Content, @"(?!)", prependPath + "", RegexOptions.IgnoreCase);

                // Set after all rewriting, so the header carries the constructor's value whatever
                // the source files' types.
                response.ContentType = _contentType;
            }
        }
    }
}
