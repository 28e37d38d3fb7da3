-- advAboCom: the caption of each item (name) of the main menu; renaming an item renames it here and in the desktops' sections.
CREATE TABLE [dbo].[design] (
    [name] nvarchar(255) NOT NULL,
    [caption] nvarchar(255) NULL,
    CONSTRAINT [PK_design] PRIMARY KEY CLUSTERED ([name] ASC)
)
GO
