/*
 * A Swing browser window that shows HTML pages in a read-only editor pane and keeps a list of
 * pages for first, previous, next and last navigation from a Go menu and optional toolbar buttons.
 * The constructor builds the menus, toolbar and pane, loads icons and texts from a
 * DoubleResourceBundle, and then applies the texts through putPropertyValues. Page requests from
 * links, the help action or callers go through toURL, which accepts URLs, absolute URL strings,
 * class-loader resources or local files. They then go through showPage, which loads the page,
 * moves it to the end of the list and refreshes which navigation controls are enabled.
 * changeLocale reapplies all texts for another locale.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
    using global::System;

    /// <summary>
    /// The frame is itself the hyperlink listener of its editor pane, and an action listener whose
    /// action opens the help index page.
    /// </summary>
    [Serializable]
    public class BrowserFrame : javax.swing.JFrame, javax.swing.@event.HyperlinkListener, java.util.EventListener, java.awt.@event.ActionListener
    {
        private const long serialVersionUID = 1L;
        /// <summary>
        /// Supplies localized texts and resource URLs by key; it is created in the constructor, and
        /// changeLocale switches it to another locale.
        /// </summary>
        protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;
        protected internal javax.swing.JMenu goMenu;
        protected internal javax.swing.JMenuItem firstItem;
        protected internal javax.swing.JMenuItem nextItem;
        protected internal javax.swing.JMenuItem previousItem;
        protected internal javax.swing.JMenuItem lastItem;
        /// <summary>
        /// Each toolbar button stays null when its icon resource is missing, so every use checks
        /// for null; the matching menu items always exist.
        /// </summary>
        protected internal javax.swing.JButton firstButton;
        protected internal javax.swing.JButton nextButton;
        protected internal javax.swing.JButton previousButton;
        protected internal javax.swing.JButton lastButton;
        protected internal HelpMenu helpMenu;
        protected internal javax.swing.JEditorPane editorPane;
        /// <summary>
        /// Holds pages in order: URL objects from showPage and path strings from addPage. The page
        /// shown most recently by showPage is last.
        /// </summary>
        protected internal java.util.List pages;
        /// <summary>
        /// Index into pages of the page shown. updateActions enables the backward controls when it
        /// is above 0 and the forward controls when it is below the last index.
        /// </summary>
        protected internal int currentPage;

        protected internal virtual void  updateActions()
        {
            // Example: with three pages and currentPage 2, first and previous are enabled while
            // next and last are disabled. With an empty list, size minus one is -1, so the forward
            // controls are disabled.
            int index = ((currentPage > 0) ? 1 : 0);
            if (firstButton != null)
            {
                firstButton.setEnabled(index != 0);
            }
            firstItem.setEnabled(index != 0);
            if (previousButton != null)
            {
                previousButton.setEnabled(index != 0);
            }
            previousItem.setEnabled(index != 0);
            int index2 = ((currentPage < pages.size() - 1) ? 1 : 0);
            if (lastButton != null)
            {
                lastButton.setEnabled(index2 != 0);
            }
            lastItem.setEnabled(index2 != 0);
            if (nextButton != null)
            {
                nextButton.setEnabled(index2 != 0);
            }
            nextItem.setEnabled(index2 != 0);
        }
        
        /// <summary>
        /// Loads the entry at currentPage without reordering the list or calling updateActions,
        /// unlike showPage(URL).
        /// </summary>
        public virtual void  showCurrentPage()
        {
            // An index outside the list goes to showPage with null, which only shows the null-page
            // error dialog.
            if (currentPage < 0 || currentPage >= pages.size())
            {
                showPage((java.net.URL) null);
            }
            else
            {
                object page;
                try
                {
                    page = pages.get(currentPage);
                    // Entries may be strings or URLs, so toURL(object) converts each one before
                    // loading.
                    editorPane.setPage(toURL(page));
                }
                catch (java.io.IOException ioException)
                {
                    // The message is the ERROR_PUT_NEW_PAGE_MSG text with the exception text
                    // appended. The type argument 0 is JOptionPane's error message type, and
                    // lastItem serves as the dialog parent.
                    javax.swing.JOptionPane.showMessageDialog(lastItem, new java.lang.StringBuilder().append(properties.getValue("ERROR_PUT_NEW_PAGE_MSG")).append(ioException).toString(), properties.getValue("ERROR_PUT_NEW_PAGE_TITLE"), 0);
                }
            }
        }

        /// <summary>
        /// The makeGo methods are virtual factories called from the constructor, so an override
        /// runs before a subclass constructor body and must not rely on fields that body sets.
        /// </summary>
        protected internal virtual java.awt.@event.ActionListener makeGoFirst()
        {
            return new GoFirstListener(this);
        }

        protected internal virtual java.awt.@event.ActionListener makeGoPrevious()
        {
            return new GoPreviousListener(this);
        }

        protected internal virtual java.awt.@event.ActionListener makeGoNext()
        {
            return new GoNextListener(this);
        }

        protected internal virtual java.awt.@event.ActionListener makeGoLast()
        {
            return new GoLastListener(this);
        }

        /// <summary>
        /// The listener for the logo button, which is added only when the RENVILOR_LOGO resource exists.
        /// </summary>
        protected internal virtual java.awt.@event.ActionListener makeGoWELVINIAHome()
        {
            return new GoHomeListener(this);
        }
        
        /// <summary>
        /// Applies localized texts to the frame title, the Go menu, its items, the toolbar buttons
        /// and the help menu's about text. The buttons get only accessible descriptions because
        /// they show icons.
        /// </summary>
        protected internal virtual void  putPropertyValues()
        {
            // The constructor sets properties before its first call here, so this guard matters
            // only if properties is later set to null.
            if (this.properties == null)
            {
                return ;
            }
            setTitle(this.properties.getValue("FRAME_TITLE"));
            goMenu.setText(this.properties.getValue("GO_MENU_TEXT"));
            goMenu.getAccessibleContext().setAccessibleDescription(this.properties.getValue("GO_MENU_DESCRIPTION"));
            firstItem.setText(this.properties.getValue("FIRST_MENU_TITLE"));
            firstItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("FIRST_MENU_DESCRIPTION"));
            if (firstButton != null)
            {
                firstButton.getAccessibleContext().setAccessibleDescription(this.properties.getValue("FIRST_MENU_DESCRIPTION"));
            }
            previousItem.setText(this.properties.getValue("PREVIOUS_MENU_TITLE"));
            previousItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("PREVIOUS_MENU_DESCRIPTION"));
            if (previousButton != null)
            {
                previousButton.getAccessibleContext().setAccessibleDescription(this.properties.getValue("PREVIOUS_MENU_DESCRIPTION"));
            }
            nextItem.setText(this.properties.getValue("NEXT_MENU_TITLE"));
            nextItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("NEXT_MENU_DESCRIPTION"));
            if (nextButton != null)
            {
                nextButton.getAccessibleContext().setAccessibleDescription(this.properties.getValue("NEXT_MENU_DESCRIPTION"));
            }
            lastItem.setText(this.properties.getValue("LAST_MENU_TITLE"));
            lastItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("LAST_MENU_DESCRIPTION"));
            if (lastButton != null)
            {
                lastButton.getAccessibleContext().setAccessibleDescription(this.properties.getValue("LAST_MENU_DESCRIPTION"));
            }
            // The about message joins a fixed heading, the ABOUT_MSG text and fixed revision and
            // notice lines.
            helpMenu.setAboutMessage(new java.lang.StringBuilder().append("\tBrowserFrame\n\n").append(this.properties.getValue("ABOUT_MSG")).append("\n\n").append("$Revision: 1.11 $").append(" ").append("$Date: 2010-11-11 08:35:50 $").append("\n").append("(c) 2002 Sample Lab <contact@lab.example>").toString());
        }
        
        /// <summary>
        /// Turns a path into a URL by trying, in order, an absolute URL, a class-loader resource,
        /// an existing file and a path under the install folder. It returns null when none of these
        /// gives a URL.
        /// </summary>
        public virtual java.net.URL toURL(string path)
        {
            try
            {
                // A MalformedURLException here only means the path is not an absolute URL, so it
                // is swallowed and the next way is tried.
                return new java.net.URL(path);
            }
            catch (java.net.MalformedURLException)
            {
            }
            // Not an absolute URL, so the path is tried next as a class-loader resource, then as
            // an existing local file, then relative to the folder holding renvilor.jar; the first
            // non-null result wins.
            java.net.URL url2 = java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(path);
            if (url2 == null)
            {
                try
                {
                    // Any exception from the file check is ignored and leaves url2 null.
                    java.io.File file = new java.io.File(path);
                    if (file.exists())
                    {
                        url2 = file.toURI().toURL();
                    }
                }
                catch (Exception)
                {
                }
                if (url2 == null)
                {
                    // The install folder is taken from the path of the frame icon resource, cut
                    // just before "renvilor.jar". If "renvilor.jar" is absent, indexOf gives -1 and
                    // no URL is built here, so the result stays null.
                    string text = this.properties.getResource("BROWSER_FRAME_ICON").getPath();
                    int index = java.lang.String.instancehelper_indexOf(text, "renvilor.jar");
                    if (index != -1)
                    {
                        // Example: an icon path of file:/app/renvilor.jar!/icon.png gives the
                        // prefix file:/app/, so the path help/index.html becomes
                        // file:/app/help/index.html.
                        text = java.lang.String.instancehelper_substring(text, 0, index);
                        try
                        {
                            // The prefix keeps any trailing separator before "renvilor.jar", so the path is
                            // appended without adding one. A result that cannot form a URL leaves
                            // null.
                            url2 = new java.net.URL(new java.lang.StringBuilder().append(text).append(path).toString());
                        }
                        catch (java.net.MalformedURLException)
                        {
                        }
                    }
                }
            }
            return url2;
        }
        
        /// <summary>
        /// Returns a URL as it is, passes a string to toURL(string), converts any other object
        /// through its toString, and returns null for null.
        /// </summary>
        public virtual java.net.URL toURL(object @object)
        {
            if (@object is java.net.URL)
            {
                return (java.net.URL) @object;
            }
            if (@object is string)
            {
                return this.toURL((string) @object);
            }
            if (@object != null)
            {
                return this.toURL(java.lang.Object.instancehelper_toString(@object));
            }
            return null;
        }
        
        public BrowserFrame()
        {
            // pages and currentPage are set first because updateActions and showPage read them.
            pages = new java.util.ArrayList();
            currentPage = 0;
            javax.swing.JMenuBar jMenuBar = new javax.swing.JMenuBar();
            setJMenuBar(jMenuBar);
            goMenu = new javax.swing.JMenu();
            jMenuBar.add(goMenu);
            firstItem = new javax.swing.JMenuItem();
            goMenu.add(firstItem);
            // Menu items start disabled; updateActions enables them once a page is shown.
            firstItem.setEnabled(false);
            java.awt.@event.ActionListener actionListener = makeGoFirst();
            firstItem.addActionListener(actionListener);
            previousItem = new javax.swing.JMenuItem();
            goMenu.add(previousItem);
            previousItem.setEnabled(false);
            java.awt.@event.ActionListener actionListener2 = makeGoPrevious();
            previousItem.addActionListener(actionListener2);
            nextItem = new javax.swing.JMenuItem();
            goMenu.add(nextItem);
            nextItem.setEnabled(false);
            java.awt.@event.ActionListener actionListener3 = makeGoNext();
            nextItem.addActionListener(actionListener3);
            lastItem = new javax.swing.JMenuItem();
            goMenu.add(lastItem);
            lastItem.setEnabled(false);
            java.awt.@event.ActionListener actionListener4 = makeGoLast();
            lastItem.addActionListener(actionListener4);
            helpMenu = new HelpMenu(this);
            jMenuBar.add(helpMenu);
            // The bundle is given this object's runtime class. It must exist before the toolbar
            // icons and texts are read below.
            this.properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), null);
            javax.swing.JToolBar jToolBar = new javax.swing.JToolBar();
            jToolBar.setFloatable(false);
            java.net.URL url = this.properties.getResource("FIRST_ICON");
            if (url != null)
            {
                firstButton = new javax.swing.JButton(new javax.swing.ImageIcon(url));
                firstButton.setEnabled(false);
                jToolBar.add(firstButton);
                // The button reuses the menu item's listener, so both controls run the same
                // action.
                firstButton.addActionListener(actionListener);
            }
            else
            {
                firstButton = null;
            }
            url = this.properties.getResource("PREVIOUS_ICON");
            if (url != null)
            {
                previousButton = new javax.swing.JButton(new javax.swing.ImageIcon(url));
                previousButton.setEnabled(false);
                jToolBar.add(previousButton);
                previousButton.addActionListener(actionListener2);
            }
            else
            {
                previousButton = null;
            }
            url = this.properties.getResource("NEXT_ICON");
            if (url != null)
            {
                nextButton = new javax.swing.JButton(new javax.swing.ImageIcon(url));
                nextButton.setEnabled(false);
                jToolBar.add(nextButton);
                nextButton.addActionListener(actionListener3);
            }
            else
            {
                nextButton = null;
            }
            url = this.properties.getResource("LAST_ICON");
            if (url != null)
            {
                lastButton = new javax.swing.JButton(new javax.swing.ImageIcon(url));
                lastButton.setEnabled(false);
                jToolBar.add(lastButton);
                lastButton.addActionListener(actionListener4);
            }
            else
            {
                lastButton = null;
            }
            url = this.properties.getResource("RENVILOR_LOGO");
            if (url != null)
            {
                javax.swing.ImageIcon image = new javax.swing.ImageIcon(url);
                // The logo is scaled to 32 by 32 pixels before it becomes the button icon.
                image.setImage(image.getImage().getScaledInstance(32, 32, 0));
                javax.swing.JButton logoButton = new javax.swing.JButton(image);
                logoButton.setMargin(new java.awt.Insets(0, 0, 0, 0));
                // Horizontal glue pushes the logo button to the far end of the toolbar, away from
                // the navigation buttons.
                jToolBar.add(javax.swing.Box.createHorizontalGlue());
                jToolBar.add(logoButton);
                logoButton.addActionListener(makeGoWELVINIAHome());
            }
            editorPane = new javax.swing.JEditorPane();
            // Read-only so that HTML links fire hyperlink events; an editable JEditorPane does not
            // activate them.
            editorPane.setEditable(false);
            editorPane.setPreferredSize(new java.awt.Dimension(500, 500));
            // Link clicks come back to hyperlinkUpdate on this frame.
            editorPane.addHyperlinkListener(this);
            javax.swing.JPanel panel = new javax.swing.JPanel();
            panel.setLayout(new java.awt.BorderLayout());
            panel.add(jToolBar, "North");
            panel.add(new javax.swing.JScrollPane(editorPane), "Center");
            setContentPane(panel);
            // Texts are applied only after every component exists, because putPropertyValues
            // writes to all of them.
            putPropertyValues();
            // The frame icon path is the BROWSER_FRAME_ICON text value resolved through the class
            // loader. toURL instead reads the same key as a resource URL.
            url = java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(this.properties.getValue("BROWSER_FRAME_ICON"));
            setIconImage(new javax.swing.ImageIcon(url).getImage());
        }
        
        /// <summary>
        /// Switches the bundle locale, then reapplies the texts to this frame and passes the locale
        /// on to the help menu.
        /// </summary>
        public virtual void  changeLocale(java.util.Locale locale)
        {
            this.properties.setLocale(locale);
            putPropertyValues();
            helpMenu.changeLocale(locale);
        }
        
        public virtual void  hyperlinkUpdate(javax.swing.@event.HyperlinkEvent hyperlinkEvent)
        {
            // Only ACTIVATED, that is clicked, links act; ENTERED and EXITED events are ignored.
            if (hyperlinkEvent.getEventType() == javax.swing.@event.HyperlinkEvent.EventType.ACTIVATED)
            {
                // A link aimed at a frame inside an HTML frameset is handled by the document. Only
                // that frame changes, and the page list is left as it is.
                if (hyperlinkEvent is javax.swing.text.html.HTMLFrameHyperlinkEvent)
                {
                    javax.swing.text.html.HTMLDocument hTMLDocument = (javax.swing.text.html.HTMLDocument)editorPane.getDocument();
                    hTMLDocument.processHTMLFrameHyperlinkEvent((javax.swing.text.html.HTMLFrameHyperlinkEvent)hyperlinkEvent);
                }
                else
                {
                    // Other links go through showPage, which adds the target to the page list.
                    showPage(hyperlinkEvent.getURL());
                }
            }
        }
        
        /// <summary>
        /// Runs for any action sent to the frame and opens the HELP_INDEX_PAGE resource.
        /// </summary>
        public virtual void  actionPerformed(java.awt.@event.ActionEvent actionEvent)
        {
            showPage(properties.getResource("HELP_INDEX_PAGE"));
        }
        
        /// <summary>
        /// Resets to an empty page list at index 0 and blanks the pane.
        /// </summary>
        public virtual void  clear()
        {
            pages.clear();
            currentPage = 0;
            editorPane.setText("");
        }
        
        /// <summary>
        /// Appends a path string without loading it. showCurrentPage converts it with toURL when
        /// currentPage reaches its index.
        /// </summary>
        public virtual void  addPage(string path)
        {
            pages.add(path);
        }
        
        public virtual void  showPage(string page)
        {
            showPage(toURL(page));
        }
        
        /// <summary>
        /// Loads a page and makes it the last list entry. Example: with [A, B, C], showing B
        /// removes it at index 1 and appends it, giving [A, C, B] with currentPage 2.
        /// </summary>
        public virtual void  showPage(java.net.URL page)
        {
            if (page != null)
            {
                try
                {
                    // setPage runs first, so a failed load throws before the list or currentPage
                    // change.
                    editorPane.setPage(page);
                    // indexOf matches by equals, so only an equal URL entry is found; a string
                    // path added with addPage never equals a URL.
                    currentPage = pages.indexOf(page);
                    if (currentPage != -1)
                    {
                        pages.remove(currentPage);
                    }
                    pages.add(page);
                    currentPage = pages.size() - 1;
                    updateActions();
                }
                catch (java.io.IOException ioException)
                {
                    // Here the page and the exception are passed as arguments to the message text,
                    // rather than appended as in showCurrentPage.
                    javax.swing.JOptionPane.showMessageDialog(lastItem, properties.getValue("ERROR_PUT_NEW_PAGE_MSG", new object[]
										{
                                                page, 
                                                ioException
										}), properties.getValue("ERROR_PUT_NEW_PAGE_TITLE"), 0);
                }
            }
            else
            {
                // A null page, such as a string that showPage(string) could not resolve, gives
                // this dialog.
                javax.swing.JOptionPane.showMessageDialog(lastItem, properties.getValue("ERROR_NULL_PAGE_MSG"), properties.getValue("ERROR_PUT_NEW_PAGE_TITLE"), 0);
            }
        }

        protected internal virtual void showErrorMessage(java.io.IOException ioException)
        {
        }
    }
}
