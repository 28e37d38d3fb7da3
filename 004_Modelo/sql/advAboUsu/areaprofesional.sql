-- advAboUsu: the professional areas of subsidised training (areaprofesional) with their official code (codigo); read only.
CREATE TABLE [dbo].[areaprofesional] (
    [codigo] nvarchar(255) NULL,
    [areaprofesional] nvarchar(255) NULL
)
GO
