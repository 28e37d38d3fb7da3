-- advAboUsu: the company's calendars, by their calendar id (idCalen), which must be unique.
CREATE TABLE [dbo].[configcalen] (
    [idCalen] nvarchar(255) NULL
)
GO
